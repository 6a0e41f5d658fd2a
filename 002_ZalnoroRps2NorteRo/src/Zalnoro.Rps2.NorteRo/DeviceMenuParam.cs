/*
 * Holds one menu entry's index, caption, DrvMenuClass kind, float value and bError flag, all set
 * by its only constructor. A default instance has a null Caption and the Separator class.
 */
using System;

namespace Zalnoro.Rps2.NorteRo
{
    public struct DeviceMenuParam
    {
        public int Index;       // index of this menu
        public string Caption;  // caption string of this menu
        public DrvMenuClass OptionClass;
        public float AdvValue;
        public bool bError;

        public DeviceMenuParam(int index, string caption, DrvMenuClass optionClass, float advValue, bool error)
        {
            this.Index = index;
            this.Caption = caption;
            this.OptionClass = optionClass;
            this.AdvValue = advValue;
            this.bError = error;
        }
    }
}
