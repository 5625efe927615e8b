@echo off
arp -d *
