/*
 * Describes device and media width and length together with their DrvUserUnit unit, the
 * DrvDeviceType and a bError flag. One constructor fills every field from its arguments.
 */
using System;

namespace Zalnoro.Rps2.NorteRo
{
    public struct DevicePageLayoutParam
    {
        public int DeviceWidth;
        public int DeviceLength;
        public int MediaWidth;
        public int MediaLength;
        public DrvUserUnit Unit;
        public DrvDeviceType Type;
        public bool bError;

        /// <summary>
        /// UnitMM and Capstan both have the value 0, so this constructor gives the same fields as
        /// default(DevicePageLayoutParam).
        /// </summary>
        public DevicePageLayoutParam()
        {
            this.DeviceWidth = 0;
            this.DeviceLength = 0;
            this.MediaWidth = 0;
            this.MediaLength = 0;
            this.Unit = DrvUserUnit.UnitMM;
            this.Type = DrvDeviceType.Capstan;
            this.bError = false;
        }
        public DevicePageLayoutParam(int deviceWidth, int deviceLength, int mediaWidth, int mediaLength, 
            DrvUserUnit unit, DrvDeviceType type, bool error)
        {
            this.DeviceWidth = deviceWidth;
            this.DeviceLength = deviceLength;
            this.MediaWidth = mediaWidth;
            this.MediaLength = mediaLength;
            this.Unit = unit;
            this.Type = type;
            this.bError = error;
        }
    }
}
