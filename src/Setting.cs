namespace ESxxx_Series_Tools
{
    /// <summary>
    /// 網路設定. Form1 only creates it; the network changes themselves go through SerialManager.
    /// </summary>
    public class Setting
    {
    }
}
