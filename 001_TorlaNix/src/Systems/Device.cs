using System;

namespace TorlaNix.Systems
{
    public static class Device
    {
        /// <summary>
        /// Name of this device, sent with the login.
        /// </summary>
        public static string GetDeviceID()
        {
            return Environment.MachineName;
        }
    }
}
