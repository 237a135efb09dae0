/*
 * Holds read-only descriptions of the processor, video adapter, computer and operating system,
 * plus a helper that turns Environment.OSVersion into a readable Windows name. Instances can only
 * be created inside this assembly because all constructors are internal. Every Name property trims
 * the stored name each time it is read.
 */
using System;

namespace QUADATO.Harness.Core.SystemInfo
{
    public sealed class Processor
    {
        private readonly string _name;
        private readonly string _id;

        internal Processor(string name, string id)
        {
            _name = name;
            _id = id;
        }

        /// <summary>
        /// _name must not be null, or reading Name throws a NullReferenceException. The same holds
        /// for the other Name properties.
        /// </summary>
        public string Name => _name.Trim();

        public string Id => _id;
    }

    public sealed class Video
    {
        private readonly string _name;
        private readonly uint _memory;

        internal Video(string name, uint memory)
        {
            _name = name;
            _memory = memory;
        }

        public string Name => _name.Trim();

        public uint Memory => _memory;
    }

    public sealed class Computer
    {
        private readonly string _name;
        private readonly ulong _memory;

        internal Computer(string name, ulong memory)
        {
            _name = name;
            _memory = memory;
        }

        public string Name => _name.Trim();

        public ulong Memory => _memory;
    }

    public sealed class OS
    {
        private readonly string _name;
        private readonly ulong _memory;
        private readonly string _version;

        internal OS(string name, ulong memory, string version)
        {
            _name = name;
            _memory = memory;
            _version = version;
        }

        public string Name => _name.Trim();

        /// <summary>
        /// The stored value times 1024, for example 8,388,608 becomes 8,589,934,592. The
        /// multiplication is done in ulong on every read.
        /// </summary>
        public ulong Memory => _memory * 1024;

        public string Version => _version;

        /// <summary>
        /// Chooses a name from the platform, then the major and minor version. Any combination not
        /// listed keeps "Unknown". The full version is always appended, so NT 6.1 gives "Windows 7,
        /// " followed by the version string.
        /// </summary>
        public static string GetOSName()
        {
            OperatingSystem os = Environment.OSVersion;
            string OSName = "Unknown";
            PlatformID pid = os.Platform;
            switch (pid)
            {
                case PlatformID.Win32Windows:
                    {
                        // For the Win32Windows family, only the minor number decides the name: 0,
                        // 10 and 90 are recognized.
                        switch (os.Version.Minor)
                        {
                            case 0:
                                OSName = "Windows 95";
                                break;
                            case 10:
                                OSName = "Windows 98";
                                break;
                            case 90:
                                OSName = "Windows ME";
                                break;
                        }
                        break;
                    }
                case PlatformID.Win32NT:
                    {
                        switch (os.Version.Major)
                        {
                            case 3:
                                OSName = "Windws NT 3.51";
                                break;
                            case 4:
                                OSName = "Windows NT 4";
                                break;
                            case 5:
                                {
                                    if (os.Version.Minor == 0)
                                    {
                                        OSName = "Windows 2000";
                                    }
                                    else if (os.Version.Minor == 1)
                                    {
                                        OSName = "Windows XP";
                                    }
                                    else if (os.Version.Minor == 2)
                                    {
                                        OSName = "Windows Server 2003";
                                    }
                                    break;
                                }
                            case 6:
                                {
                                    if (os.Version.Minor == 0)
                                    {
                                        OSName = "Windows Vista";
                                    }
                                    else if (os.Version.Minor == 1)
                                    {
                                        OSName = "Windows 7";
                                    }
                                    else if (os.Version.Minor == 2)
                                    {
                                        OSName = "Windows 8";
                                    }
                                    else if (os.Version.Minor == 3)
                                    {
                                        OSName = "Windows 8.1";
                                    }

                                    break;
                                }
                            case 10:
                                {
                                    // With major 10, only minor 0 is named. Any other minor stays
                                    // "Unknown".
                                    if (os.Version.Minor == 0)
                                    {
                                        OSName = "Windows 10";
                                    }

                                    break;
                                }
                        }
                        break;
                    }
            }

            return OSName + ", " + os.Version;
        }
    }
}
