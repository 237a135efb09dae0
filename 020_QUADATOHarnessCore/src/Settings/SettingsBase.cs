using System;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.IO;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Settings
{
    /// <summary>
    /// Base class for serialized settings.
    /// </summary>
    [System.Reflection.Obfuscation()]
    public abstract class SettingsBase : IDisposable
    {
        /// <summary>Constructor. Assigns an event handler to save settings when application is exiting.
        /// </summary>
        public SettingsBase()
        {
            // Each instance subscribes to ApplicationExit, so settings save on exit until Dispose
            // unsubscribes; an undisposed instance stays referenced by the event.
            System.Windows.Forms.Application.ApplicationExit += Application_ApplicationExit;
        }

        protected abstract String GetFilePath();

        protected abstract void SetInstance(Object o);

        protected abstract Object GetInstance();

        protected abstract bool CanSave();

        /// <summary>
        /// Called after settings save to disk. Should be used as template method in derived object.
        /// By default does nothing.
        /// </summary>
        /// <param name="settings"></param>
        protected virtual void AfterSave(object settings) { }

        /// <summary>
        /// Called after settings load from disk. Should be used as template method in derived object.
        /// </summary>
        /// <param name="settings"></param>
        protected virtual void AfterLoad(object settings) { }

        /// <summary>
        /// Events handler for object disposing.
        /// </summary>
        public virtual void Dispose()
        {
            System.Windows.Forms.Application.ApplicationExit -= Application_ApplicationExit;
        }

        public virtual void LoadSingleton()
        {
            Object s = LoadFromFile();
            // A failed load returns null and keeps the current instance, but AfterLoad is still
            // called, with null.
            if (s != null)
            {
                SetInstance(s);
            }
            AfterLoad(s);
        }

        public Object LoadFromFile()
        {
            Object result = null;
            try
            {
                String pth = GetFilePath();
                using (FlexIOBase.ReadFileStream fs = new FlexIOBase.ReadFileStream(pth, System.IO.FileMode.Open))
                {
                    // The type is taken from GetType, so the file is read as the concrete derived
                    // class.
                    result = Serializer.Deserialize(GetType(), fs);
                }
                Log.Write("Settings file loaded successfuly {0}".FormatMe(pth), Log.VerbosityLevel.Normal);
            }
            catch (Exception e)
            {
                // Any load failure, including a missing file, is logged and swallowed, and the
                // caller gets null.
                Log.WriteException(e);
            }
                       
            return result;
        }

        public void SaveSingleton()
        {
            SaveSingleton(false);
        }

        public void SaveSingleton(Boolean forcesave)
        {
            // forcesave bypasses CanSave; the exit handler never forces.
            if ((forcesave || CanSave()))
            {
                String path = GetFilePath();
                Object sett = GetInstance();

                // At most five attempts are made with a 300 ms pause after each IOException, so
                // about 1.5 s in all; the loop breaks on the first success.
                for (Int32 i = 0; i < 5; i++)
                {
                    try
                    {
                        if (!FlexIOBase.DirExists(FlexIOBase.GetParentPath(path)))
                        {
                            FlexIOBase.CreateDir(FlexIOBase.GetParentPath(path));
                        }
                        Serializer.SerializeXML(path, sett);
                    }
                    catch (System.IO.IOException)
                    {
                        System.Threading.Thread.Sleep(300);
                        continue;
                    }
                    break;
                }
                // AfterSave runs even after all five attempts fail, so it does not mean the file
                // was written.
                AfterSave(sett);
            }
        }

        #region Events
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            SaveSingleton();
        }
        #endregion

    }


}
