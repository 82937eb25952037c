using System;

namespace MeldaRel.SharedPhidgets.Utilities
{
    /// <summary>
    /// Carries the component type, the new and previous serials, and the GUID of a manual serial
    /// change. All fields are readonly once built.
    /// </summary>
    public class SerialChangeEventArgs
    {
        /// <summary>
        /// Type of component changed
        /// </summary>
        public readonly string Type;

        /// <summary>
        /// New serial number
        /// </summary>
        public readonly string Serial;

        /// <summary>
        /// Old serial number
        /// </summary>
        public readonly string PreviousSerial;
                
        /// <summary>
        /// Path of the device
        /// </summary>
        public readonly string Path;
        
        /// <summary>
        /// Guid of the device
        /// </summary>
        public readonly string Guid;

        internal SerialChangeEventArgs(string type, string serial, string previousSerial, string guid)
        {
            this.Type = type;
            this.Serial = serial;
            this.PreviousSerial = previousSerial;
            // Unlike the control's own path, this one ends with a trailing slash. For example,
            // type "Ik" with serial "9" gives "/sharedphidgets/Ik/9/".
            this.Path = "/sharedphidgets/" + type + "/" + serial + "/";
            Guid = guid;
        }
    }

    public delegate void SerialChangeEventHandler(object sender, SerialChangeEventArgs e);
}
