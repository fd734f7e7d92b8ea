/*
 * Carries one request: its type, a changed value, and the VID, PID and serial number identifying a
 * device.
 */
namespace Fenlanix.Gs.UI.Services.Model
{
    public class Request
    {
        public string requestType { get; set; }  
        public string changedValue { get; set; }
        public string VID { get; set; }
        public string PID { get; set; }
        public string serialNumber { get; set; }  
    }
}
