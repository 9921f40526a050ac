// STAND-IN for the Windows7.Sensors library and the Windows sensor platform behind it, which
// can't be had here. It holds only the members that the two Main_Forms call. Its sensors are
// one accelerometer and one orientation sensor, whose reports are read anew from the plain text
// device file named by the environment variable DEVICE_FILE (see stubs/device.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Windows7.Sensors.Sensors.Motion;

namespace Windows7.Sensors
{
    /// <summary>Names one data field of a report: a format Guid and a property id.</summary>
    public struct PropertyKey
    {
        private Guid FormatId;
        private int PropertyId;

        public static PropertyKey Create(Guid formatId, int propertyId)
        {
            PropertyKey key = new PropertyKey();
            key.FormatId = formatId;
            key.PropertyId = propertyId;
            return key;
        }
    }

    public static class SensorCategories
    {
        public static readonly Guid Orientation = new Guid("5A0B5D5E-3C3A-4B8E-9D4B-6F1C2E7A9C10");
    }

    public delegate void SensorDataUpdatedEventHandler(Sensor sensor, SensorDataReport newData);

    public class SensorDataReport
    {
        internal Dictionary<PropertyKey, object> Fields = new Dictionary<PropertyKey, object>();

        /// <summary>The boxed float of that key; throws for a key the report does not hold.</summary>
        public object GetDataField(PropertyKey key)
        {
            return Fields[key];
        }
    }

    /// <summary>
    /// While it has a DataUpdated handler, raises it about every 100 ms on a thread-pool thread
    /// with a report read from the device file.
    /// </summary>
    public class Sensor
    {
        private SensorDataUpdatedEventHandler Handlers;
        private Timer Reports;
        private readonly string Line;
        private readonly PropertyKey[] Keys;

        internal Sensor(string line, Guid formatId, params int[] propertyIds)
        {
            Line = line;
            Keys = Array.ConvertAll(propertyIds, id => PropertyKey.Create(formatId, id));
        }

        public event SensorDataUpdatedEventHandler DataUpdated
        {
            add
            {
                lock (this)
                {
                    Handlers += value;
                    if (Reports == null) { Reports = new Timer(Raise, null, 100, 100); }
                }
            }
            remove
            {
                lock (this)
                {
                    Handlers -= value;
                    if (Handlers == null && Reports != null) { Reports.Dispose(); Reports = null; }
                }
            }
        }

        private void Raise(object state)
        {
            SensorDataReport report = new SensorDataReport();
            try
            {
                string[] values;
                // A line whose numbers don't all parse leaves its fields out of the report.
                if (DeviceFile.Read().TryGetValue(Line, out values) && values.Length > Keys.Length)
                {
                    float[] numbers = new float[Keys.Length];
                    bool parsed = true;
                    for (int i = 0; i < Keys.Length; i++)
                    {
                        parsed &= float.TryParse(values[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]);
                    }
                    for (int i = 0; parsed && i < Keys.Length; i++)
                    {
                        report.Fields[Keys[i]] = numbers[i];
                    }
                }
            }
            catch (IOException)
            {
            }
            SensorDataUpdatedEventHandler handlers = Handlers;
            if (handlers != null) { handlers(this, report); }
        }
    }

    public static class SensorManager
    {
        private static readonly Guid Acceleration = new Guid("3F8A69A2-07C5-4E48-A965-CD797AAB56D5");
        private static readonly Guid Heading = new Guid("1637D8A2-4248-4275-865D-558DE84AEDFD");

        /// <summary>
        /// Throws when there is no sensor platform: no readable device file, or "sensor_platform 0"
        /// in it.
        /// </summary>
        private static void Platform()
        {
            string[] platform;
            if (DeviceFile.Read().TryGetValue("sensor_platform", out platform) && platform.Length > 1 && platform[1] == "0")
            {
                throw new InvalidOperationException("No sensor platform");
            }
        }

        public static T[] GetSensorsByType<T>() where T : Sensor
        {
            Platform();
            if (typeof(T) == typeof(Accelerometer3D)) { return new T[] { (T)(Sensor)new Accelerometer3D(Acceleration) }; }
            return new T[0];
        }

        public static Sensor[] GetSensorsByCategory(Guid category)
        {
            Platform();
            if (category == SensorCategories.Orientation) { return new Sensor[] { new Sensor("heading", Heading, 11) }; }
            return new Sensor[0];
        }

        /// <summary>The stand-in grants every request.</summary>
        public static void RequestPermission(IntPtr parentWindow, bool modal, Sensor[] sensors)
        {
        }
    }

    /// <summary>
    /// The device file: one "key value..." a line; # starts a comment. Each line is kept under its
    /// key with the key as its first word.
    /// </summary>
    internal static class DeviceFile
    {
        internal static Dictionary<string, string[]> Read()
        {
            string path = Environment.GetEnvironmentVariable("DEVICE_FILE");
            if (String.IsNullOrEmpty(path)) { throw new IOException("DEVICE_FILE is not set: no sensor platform"); }
            Dictionary<string, string[]> lines = new Dictionary<string, string[]>();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0) { lines[words[0]] = words; }
            }
            return lines;
        }
    }
}

namespace Windows7.Sensors.Sensors.Motion
{
    public class Accelerometer3D : Sensor
    {
        internal Accelerometer3D(Guid formatId) : base("acceleration", formatId, 2, 3, 4)
        {
        }
    }
}
