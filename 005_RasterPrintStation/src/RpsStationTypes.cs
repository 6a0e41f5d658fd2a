namespace Zalnoro.Rps2
{    
    /// <summary>
    /// Cassette informaion structure
    /// </summary>
    public struct RpsCassInfo
    {
        /// <summary>
        /// Cassette name
        /// </summary>
        public string CassName;
        /// <summary>
        /// Media width
        /// </summary>
        public float MWidth;
        /// <summary>
        /// Media height
        /// </summary>
        public float MHeight;
    }   
 
    /// <summary>
    /// Application display parameter structure
    /// </summary>
    public struct AppDisplayParam
    {
        /// <summary>
        /// Main window left
        /// </summary>
        public int MainLeft;
        /// <summary>
        /// Main windown top
        /// </summary>
        public int MainTop;
        /// <summary>
        /// Main window width
        /// </summary>
        public int MainWidth;
        /// <summary>
        /// Main window height
        /// </summary>
        public int MainHeight;
        /// <summary>
        /// Main window state
        /// </summary>
        public int  MainState;            
    }

    /// <summary>
    /// Handle PGBP file parameter structure
    /// </summary>
    public struct PGBPFileParam
    {
        /// <summary>
        /// Filename
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr,SizeConst=64)]
        public string filename;
        /// <summary>
        /// Dummy parameter
        /// </summary>
        public int dummy;//Dummy param
    }   
}
