// Stand-in for the output device behind the print driver plugins (.I32 and .prt): answers from its device file, prints into its output folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Zalnoro.Rps2.NorteRo
{
    public class OutputDevice
    {
        private const int RasterHeaderSize = 484;   // a .ras job file holds at least its header

        // reports to the driver: message (type, text), progress (percent), finish and close finish (code, abort)
        public Action<int, string> Message;
        public Action<int> Progress;
        public Action<int, int> Finish, CloseFinish;
        public string Password = "";

        private string _file, _stateFile;
        private List<string[]> _lines = new List<string[]>();
        private Dictionary<string, string> _state = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private FileStream _ras;
        private Thread _worker;
        private volatile bool _abort;
        private bool _waitClose;
        private AutoResetEvent _closed = new AutoResetEvent(false);

        // deviceFile: "Key=Value" lines; stateFile: the settings changed through the driver
        public OutputDevice(string deviceFile, string stateFile)
        {
            _file = deviceFile.Replace('\\', Path.DirectorySeparatorChar);
            _stateFile = stateFile.Replace('\\', Path.DirectorySeparatorChar);
            foreach (string[] kv in Read(_file)) _lines.Add(kv);
            if (File.Exists(_stateFile))
                foreach (string[] kv in Read(_stateFile)) _state[kv[0]] = kv[1];
        }

        private static List<string[]> Read(string path)
        {
            List<string[]> list = new List<string[]>();
            foreach (string line in File.ReadAllLines(path))
            {
                int i = line.IndexOf('=');
                if (i > 0 && !line.StartsWith(";")) list.Add(new string[] { line.Substring(0, i).Trim(), line.Substring(i + 1).Trim() });
            }
            return list;
        }

        private List<string> All(string key)
        {
            List<string> list = new List<string>();
            foreach (string[] kv in _lines)
                if (string.Compare(kv[0], key, true) == 0) list.Add(kv[1]);
            return list;
        }

        public string Get(string key)
        {
            string v;
            if (_state.TryGetValue(key, out v)) return v;
            List<string> list = All(key);
            return list.Count > 0 ? list[list.Count - 1] : "";
        }

        public int Int(string key)
        {
            int v;
            int.TryParse(Get(key), out v);
            return v;
        }

        private static T Enum<T>(string s)
        {
            return s == "" ? default(T) : (T)System.Enum.Parse(typeof(T), s, true);
        }

        public void Set(string key, object value)
        {
            lock (_state)
            {
                _state[key] = value.ToString();
                List<string> text = new List<string>();
                foreach (KeyValuePair<string, string> kv in _state) text.Add(kv.Key + "=" + kv.Value);
                Directory.CreateDirectory(Path.GetDirectoryName(_stateFile));
                File.WriteAllLines(_stateFile, text.ToArray());
            }
        }

        public string DeviceName(int index)
        {
            List<string> names = All("Device");
            if (names.Count == 0) names.Add(Path.GetFileNameWithoutExtension(_file));
            return (index >= 0 && index < names.Count) ? names[index] : "";
        }

        public string CurDevice
        {
            get { return Get("CurDevice") != "" ? Get("CurDevice") : DeviceName(0); }
            set
            {
                for (int i = 0; DeviceName(i) != ""; i++)
                    if (DeviceName(i) == value) { Set("CurDevice", value); return; }
                throw new ArgumentException("The driver has no device \"" + value + "\".");
            }
        }

        public DevicePageLayoutParam PageLayout()
        {
            return new DevicePageLayoutParam(Int("DeviceWidth"), Int("DeviceLength"), Int("MediaWidth"), Int("MediaLength"),
                Enum<DrvUserUnit>(Get("Unit")), Enum<DrvDeviceType>(Get("Type")), false);
        }

        public void SetPageLayout(int width, int length, int unit, int cassette)
        {
            Set("MediaWidth", width); Set("MediaLength", length); Set("Unit", (DrvUserUnit)unit); Set("Cassette", cassette);
        }

        public DeviceMediaSetupParam MediaSetup()
        {
            return new DeviceMediaSetupParam(Int("CutAfterJob") != 0, Int("CutAfterPage"), Int("FeedAroundPage"),
                Int("FeedBetweenJob"), Int("FeedBeforeCut"), false);
        }

        public void SetMediaSetup(bool cutAfterJob, int cutAfterPage, int feedAroundPage, int feedBetweenJob, int feedBeforeCut)
        {
            Set("CutAfterJob", cutAfterJob ? 1 : 0); Set("CutAfterPage", cutAfterPage); Set("FeedAroundPage", feedAroundPage);
            Set("FeedBetweenJob", feedBetweenJob); Set("FeedBeforeCut", feedBeforeCut);
        }

        // "Menu=Caption|DrvMenuClass|value" lines
        public DeviceMenuParam Menu(int index)
        {
            List<string> menus = All("Menu");
            if (index < 0 || index >= menus.Count) return new DeviceMenuParam(index, "", DrvMenuClass.Separator, 0f, true);
            string[] m = (menus[index] + "||").Split('|');
            float v;
            float.TryParse(m[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v);
            return new DeviceMenuParam(index, m[0], Enum<DrvMenuClass>(m[1]), v, false);
        }

        public void DoMenu(int index, string caption, int optionClass, float value)
        {
            Log("MENU\t" + (DrvMenuClass)optionClass + "\t" + value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\t" + caption);
        }

        public bool CheckFile(string path)
        {
            return File.Exists(path) && new FileInfo(path).Length >= RasterHeaderSize;
        }

        // returns PrintDriverObj's OUTPUT_SUCCEED_START (0) or OUTPUT_FAILED_INVALID_FILE (1)
        public int InitOutput(string path)
        {
            if (_worker != null || !CheckFile(path)) return 1;
            _ras = File.OpenRead(path);
            return 0;
        }

        public int StartOutput()
        {
            if (_ras == null || _worker != null) return 1;
            _abort = false;
            _worker = new Thread(new ThreadStart(Run));
            _worker.IsBackground = true;
            _worker.Start();
            return 0;
        }

        public void Abort()
        {
            _abort = true;
        }

        public int CloseOutput()
        {
            lock (_closed)
            {
                if (_waitClose) { _waitClose = false; _closed.Set(); }
            }
            return 0;
        }

        public void Close()
        {
            Thread worker = _worker;
            _abort = true;
            _closed.Set();
            if (worker != null) worker.Join();
            if (_ras != null) { _ras.Close(); _ras = null; }
        }

        // prints the raster file band by band into the output folder; finish code: EngErrorType << 16 | OUTPUT_* status
        private void Run()
        {
            string name = Path.GetFileName(_ras.Name);
            string folder = OutputFolder;
            string outFile = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff_") + name);
            int status = Int("CutAfterJob") != 0 ? 8 : 6, error = 0;   // OUTPUT_SUCCEED_FINISH(_AND_MEDIACUT)
            Message(0, "Printing " + name + " on " + CurDevice);
            try
            {
                Directory.CreateDirectory(folder);
                using (FileStream output = File.Create(outFile))
                {
                    byte[] band = new byte[Math.Max(1, _ras.Length / 20)];
                    long done = 0;
                    int n;
                    while (!_abort && (n = _ras.Read(band, 0, band.Length)) > 0)
                    {
                        output.Write(band, 0, n);
                        done += n;
                        Thread.Sleep(Int("BandTime"));
                        Progress((int)(done * 100 / _ras.Length));
                    }
                }
                if (_abort) { File.Delete(outFile); status = 4; }   // OUTPUT_ERROR_USER_ABORT
            }
            catch (Exception e)
            {
                error = (int)EngErrorType.DERR_DATA_FAILED;
                status = 12;   // OUTPUT_FAILED_ABORT
                Message(1, e.Message);
            }
            Log((status == 4 ? "ABORT\t" : error != 0 ? "ERROR\t" : "PRINT\t") + name + "\t" + outFile + (status == 8 ? "\tCUT" : ""));
            lock (_closed) _waitClose = true;
            Finish(error << 16 | status, status == 4 ? 1 : 0);
            _closed.WaitOne();
            _ras.Close();
            _ras = null;
            _worker = null;
            CloseFinish(status, status == 4 ? 1 : 0);
        }

        // the folder the printed jobs and Output.log go to ("Output=" in the device file, beside the device file)
        private string OutputFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(_file), Get("Output") != "" ? Get("Output") : "Output"); }
        }

        private void Log(string text)
        {
            lock (_lines)
            {
                Directory.CreateDirectory(OutputFolder);
                File.AppendAllText(Path.Combine(OutputFolder, "Output.log"), DateTime.Now.ToString("s") + "\t" + CurDevice + "\t" + text + Environment.NewLine);
            }
        }
    }
}
