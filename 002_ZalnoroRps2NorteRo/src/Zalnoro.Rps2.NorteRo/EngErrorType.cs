namespace Zalnoro.Rps2.NorteRo
{
    /// <summary>
    /// Codes are laid out in blocks of 16. Each block groups a kind of condition: busy or off-line
    /// from 16, low warnings from 32, out or full from 48, missing parts from 64, and so on up to
    /// data from 160.
    /// </summary>
    public enum EngErrorType
    {
        DERR_NONE                   =0,         /**<  >0 - engine off-line or busy, queue disabled */
        DERR_BUSY                   =16,         /**<  busy, queue enabled, no job inked */
        DERR_OFF_LINE                   =17,         /**<  off-line, comms problems ? */
        DERR_BUSY_OR_OFF_LINE       =18,         /**<  conflict - intelligent engine? */
        DERR_WARMING_UP             =19,         /**<  mouldering toner, print-head etc */
        DERR_COVER_OPEN             =20,         /**<  print-head cover open */
        DERR_NOT_READY              =21,         /**<  devices are not yet working */

        DERR_BUFFER_LOW             =32,         /**<  < 10% - warning only, job will print */
        DERR_PAPER_LOW              =33,          /**<  < 10% - warning only, job will print */
        DERR_TONER_LOW              =34,          /**<  < 10% - warning only, job will print */
        DERR_INK_LOW                =35,          /**<  < 10% - warning only, job will print */
        DERR_TAKEUP_LOW             =36,          /**<  < 10% - warning only, job will print */

        /// <summary>
        /// Each out/full code is its low warning plus 16. For example, buffer goes from 32 to 48
        /// and ink goes from 35 to 51.
        /// </summary>
        DERR_BUFFER_FULL            =48,         /**<  > 90% - hold off transmitting */
        DERR_PAPER_OUT              =49,          /**<  > 90% - hold off transmitting */
        DERR_TONER_OUT              =50,          /**<  > 90% - hold off transmitting */
        DERR_INK_OUT                =51,          /**<  > 90% - hold off transmitting */
        DERR_TAKEUP_FULL            =52,          /**<  > 90% - hold off transmitting */

        DERR_NO_CASSETTE            =64,        /**<  no cassette fitted ?        */
        DERR_NO_TAKEUP              =65,          /**<  no takeup reel ?            */

        DERR_PAPER_JAM              =80,        /**<  conflict = paths open? */

        DERR_DATA_FAILED            =96,        /**<  data transmit error         */
        DERR_COMMS_FAILED           =97,          /**<  print-head data error ?     */
        DERR_IFACE_FAIL             =98,          /**<  what happened ???           */
        DERR_DATA_UNDERRUN          =99,          /**<  in the middle of data print */
        DERR_STOPPED                =100,          /**<  STQ disabled                */

        DERR_NO_POWER               =112,         /**<  no power on print frame     */
        DERR_LASER_DIODE_FAIL       =113,         /**<  check n.b.c. switch         */
        DERR_LOW_POWER              =114,         /**<  one or more phases missing  */

        DERR_INVAL_RES              =128,        /**<  resolution unknown          */
        DERR_INVAL_CLIP             =129,         /**<  clipped image data          */

        DERR_WRONG_CASS             =144,        /**<  wrong cassette              */
        DERR_MISSING_CASS           =145,         /**<  cassette has been pulled    */
        DERR_MISPLACED_CASS         =146,         /**<  bad loading of casette      */

        DERR_INVALID_DATA           =160,        /**<  invalid image data received */
        ERR_IMAGE_OVERSIZE          =256,       /**<  this image is too large for the currently defined system */
        /// <summary>
        /// 336 to 340 form a separate run of job and media problems, after ERR_IMAGE_OVERSIZE at
        /// 256.
        /// </summary>
        DERR_MEDIA_TOO_SMALL        =336,         /**<  Printable area smaller then image */
        DERR_CUSTOM_PAPER           =337,         /**<  The job selected at media not exist. */
        DERR_OUTPUT_TRAY            =338,         /**<  The selected output tray is occupied. */
        DERR_OUTPUT_FILENAME        =339,
        DERR_OUTPUT_MEDIA_TYPE        =340,       /**<  The DrvParam->sMediaType is empty. */
         
        /// <summary>
        /// Sits well above every other code.
        /// </summary>
        DERR_UNKNOWN                =4094
    }
}
