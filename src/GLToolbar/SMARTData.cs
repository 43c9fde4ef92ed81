using System;
using System.Collections.Generic;

namespace HMI.SMARTData
{
    public enum SmartAttributeType : byte
    {
        AirflowTemperatureWDC = 190,
        Temperature = 194
    }

    public class SmartAttribute
    {
        public SmartAttributeType AttributeType { get; set; }

        /// <summary>
        /// The attribute's 6 raw bytes.
        /// </summary>
        public byte[] VendorData { get; set; }
    }

    /// <summary>
    /// The SMART attributes in the VendorSpecific bytes of WMI's MSStorageDriver_ATAPISmartData:
    /// 2 bytes of revision, then 30 entries of 12 bytes (id, 2 flag bytes, current, worst, 6 raw bytes, reserved).
    /// </summary>
    public class SmartData
    {
        const int HEADER_SIZE = 2;
        const int ATTRIBUTE_COUNT = 30;
        const int ATTRIBUTE_SIZE = 12;
        const int RAW_OFFSET = 5;
        const int RAW_SIZE = 6;

        public SmartData(byte[] vendorSpecific)
        {
            Attributes = new List<SmartAttribute>();
            for (int i = 0; i < ATTRIBUTE_COUNT; i++)
            {
                int at = HEADER_SIZE + i * ATTRIBUTE_SIZE;
                if (at + ATTRIBUTE_SIZE > vendorSpecific.Length)
                    break;
                if (vendorSpecific[at] == 0)
                    continue;

                SmartAttribute attribute = new SmartAttribute();
                attribute.AttributeType = (SmartAttributeType)vendorSpecific[at];
                attribute.VendorData = new byte[RAW_SIZE];
                Array.Copy(vendorSpecific, at + RAW_OFFSET, attribute.VendorData, 0, RAW_SIZE);
                Attributes.Add(attribute);
            }
        }

        public List<SmartAttribute> Attributes { get; private set; }
    }
}
