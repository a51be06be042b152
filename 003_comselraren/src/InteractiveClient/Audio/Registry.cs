/*
 * Loads an audio plugin assembly and keeps the first IAudioFactory implementation found in it in a
 * static field. registerAudioPlugin must succeed before the two create methods return anything;
 * until then, both return null.
 */
using System.Reflection;
using com.selraren;
using System;
using com.selraren.InteractiveClient;

namespace com.selraren.InteractiveClient.Audio
{
    public class Registry
    {
        // Members
        // __________________________________________________________
        static IAudioFactory audioFactory;

        // Public static methods
        // __________________________________________________________
        public static bool registerAudioPlugin(string fileName)
        {
            bool returnValue = false;

            try
            {
                // Once a factory is stored, later calls skip loading and return false, because
                // returnValue is set only inside this branch.
                if (audioFactory == null)
                {
                    // The name is appended directly to the application base directory, so it must
                    // be a relative path without a leading separator.
                    string AudioPluginFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + fileName;
                    Logging.debug("Try to load audio plugin from path " + AudioPluginFile);
                    Assembly pluginAssembly = Assembly.LoadFile(AudioPluginFile);
                    Type[] types = pluginAssembly.GetTypes();
                    foreach (Type type in types)
                    {
                        if (Array.IndexOf(type.GetInterfaces(), typeof(IAudioFactory)) >= 0)
                        {
                            // Takes the first matching type in GetTypes order, which needs a
                            // public parameterless constructor. Without one, GetConstructor
                            // returns null and the call throws; the exception is logged and the
                            // method returns false.
                            audioFactory = type.GetConstructor(Type.EmptyTypes).Invoke(new object[] { }) as IAudioFactory;
                            break;
                        }
                    }
                    returnValue = !(audioFactory == null);
                    if (audioFactory == null)
                    {
                        Logging.warning("No audio plugin found !");
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.exception(ex);
            }
            return returnValue;
        }

        public static IPlayAudio createPlayAudio()
        {
            IPlayAudio returnValue = null;

            if (audioFactory != null)
            {
                returnValue = audioFactory.createPlayAudio();
            }
            return returnValue;
        }

        public static ISaveAudio createSaveAudio()
        {
            ISaveAudio returnValue = null;

            if (audioFactory != null)
            {
                returnValue = audioFactory.createSaveAudio();
            }
            return returnValue;
        }
    }
}
