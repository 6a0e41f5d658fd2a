/*
 * Groups a device's cut and feed settings as public fields together with a bError flag. The
 * parameterless constructor sets every field to zero or false, and the other sets each field from
 * its argument. As a result, new DeviceMediaSetupParam() and default(DeviceMediaSetupParam) hold
 * identical values.
 */
namespace Zalnoro.Rps2.NorteRo
{
    public struct DeviceMediaSetupParam
    {
        public bool bCutAfterJob;
        public int nCutAfterPage;
        public int FeedAroundPage;
        public int FeedBetweenJob;
        public int FeedBeforeCut;
        public bool bError;

        /// <summary>
        /// An explicit parameterless struct constructor needs C# 10 or later.
        /// </summary>
        public DeviceMediaSetupParam()
        {
            this.bCutAfterJob = false;
            this.nCutAfterPage = 0;
            this.FeedAroundPage = 0;
            this.FeedBetweenJob = 0;
            this.FeedBeforeCut = 0;
            this.bError = false;

        }
        public DeviceMediaSetupParam(bool cutAfterJob, int cutAfterPage, int feedAroundPage, int feedBetweenJob,
            int feedBeforeCut, bool error)
        {
            this.bCutAfterJob = cutAfterJob;
            this.nCutAfterPage = cutAfterPage;
            this.FeedAroundPage = feedAroundPage;
            this.FeedBetweenJob = feedBetweenJob;
            this.FeedBeforeCut = feedBeforeCut;
            this.bError = error;
        }
    }
}
