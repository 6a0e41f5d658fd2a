/*
 * Holds an on-line flag and a bError flag.
 */
namespace Zalnoro.Rps2.NorteRo
{
    public struct OnLineProcessorParam
    {
        public bool bOnLine;
        public bool bError;

        /// <summary>
        /// new OnLineProcessorParam() sets bError to true, but default(OnLineProcessorParam) and
        /// array elements leave it false.
        /// </summary>
        public OnLineProcessorParam()
        {
            this.bOnLine = false;
            this.bError = true;
        }

        public OnLineProcessorParam(bool online, bool error)
        {
            this.bOnLine = online;
            this.bError = error;
        }
    }
}
