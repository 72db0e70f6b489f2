/*
 * Speaks event descriptions through the SAPI voice in SpeechLib and plays alert sounds. The
 * PlayText overloads and PlayTextEx build the same sentence, "<event> event <action> at <item>".
 * The instance path speaks under a lock; the static path speaks without one and reports success.
 * Play chooses between a console tone, a Windows system sound and a preset wave file from the
 * sound folder. Failures in speech or sound are written to the exception log instead of being
 * thrown.
 */
using System;
using System.Text;
using DorreBex.Data;
using System.Media;
using SpeechLib;

namespace DorreBex.Common
{
    public class EventSound
    {
        /// <summary>
        /// Serializes speech from this instance, so two utterances from different threads never
        /// overlap; the static PlayTextEx does not take this lock.
        /// </summary>
        private object m_lockSpeech = new object();
        public EventSound()
        {

        }

        public void PlayText(String text)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(text);
            AsyncPlayTextProc(builder);
        }

        /// <summary>
        /// For example ("Motion", "On", "Door") is spoken as "Motion event On at Door".
        /// </summary>
        public void PlayText(String eventname, String actionstring, String itemname)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(eventname);
            builder.Append(" ");
            builder.Append("event");
            builder.Append(" ");
            builder.Append(actionstring);
            builder.Append(" ");
            builder.Append("at");
            builder.Append(" ");
            builder.Append(itemname);


            AsyncPlayTextProc(builder);
        }

        /// <summary>
        /// Runs synchronously on the caller's thread, since SVSFDefault makes Speak return only
        /// after the text is spoken. The parameter must be a StringBuilder; any other object
        /// becomes null, and the resulting exception is caught and logged.
        /// </summary>
        public void AsyncPlayTextProc(object param)
        {
            StringBuilder builder = param as StringBuilder;
            lock (m_lockSpeech)
            {
                try
                {
                    // A new voice is created for each call, so no voice state is shared between
                    // utterances.
                    ISpeechVoice voice = new SpeechLib.SpVoice();
                    voice.Speak(builder.ToString(), SpeechVoiceSpeakFlags.SVSFDefault);
                }
                catch (Exception ex)
                {
                    Utils.WriteExceptionLog("DorreBex", "EventSound.cs", "PlayText", ex.Message);
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// Returns true only when Speak completes without an exception; the exception log still
        /// names PlayText as the method.
        /// </summary>
        public static bool PlayTextEx(String eventname, String actionstring, String itemname)
        {
            bool bres = false;
            StringBuilder builder = new StringBuilder();

            builder.Append(eventname);
            builder.Append(" ");
            builder.Append("event");
            builder.Append(" ");
            builder.Append(actionstring);
            builder.Append(" ");
            builder.Append("at");
            builder.Append(" ");
            builder.Append(itemname);

            try
            {
                ISpeechVoice voice = new SpeechLib.SpVoice();
                voice.Speak(builder.ToString(), SpeechVoiceSpeakFlags.SVSFDefault);
                bres = true;
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("DorreBex", "EventSound.cs", "PlayText", ex.Message);
            }
            GC.Collect();
            return bres;
        }

        /// <summary>
        /// Speaks a preview for an event type using the ON action string and the fixed item name
        /// "Camera 1".
        /// </summary>
        public static bool PlaySampleText(ENUM_EVENTTYPE eventtype)
        {
            return PlayTextEx(
                Converter.GetEventTypeString((int)eventtype), 
                Converter.GetEventActionString((int)ENUM_EVENTACTION.EVENTACTION_ON),
                "Camera 1");
        }

        /// <summary>
        /// The range checks rely on enum order: system sounds lie between WINDOWSOUND_BEEP and
        /// PREDEFINED_1, and the ten presets are contiguous. Types outside all ranges play nothing but
        /// still return true.
        /// </summary>
        public static bool Play(ENUM_EVENTSOUND type, string soundfolder)
        {
            try
            {
                if (type == ENUM_EVENTSOUND.WINDOWSOUND_BEEP)
                {
                    // The plain beep choice plays a 5000 Hz tone for 500 ms through Console.Beep,
                    // not the Windows beep sound.
                    Console.Beep(5000, 500);
                }
                else if (ENUM_EVENTSOUND.WINDOWSOUND_BEEP < type && type < ENUM_EVENTSOUND.PREDEFINED_1)
                {
                    switch(type)
                    {
                        case ENUM_EVENTSOUND.WINDOWSOUND_ASTERISK:
                            {
                                SystemSounds.Asterisk.Play();
                                break;
                            }
                        case ENUM_EVENTSOUND.WINDOWSOUND_BEEP:
                            {
                                SystemSounds.Beep.Play();
                                break;
                            }
                        case ENUM_EVENTSOUND.WINDOWSOUND_EXCLAMATION:
                            {
                                SystemSounds.Exclamation.Play();
                                break;
                            }
                        case ENUM_EVENTSOUND.WINDOWSOUND_HAND:
                            {
                                SystemSounds.Hand.Play();
                                break;
                            }
                    }
                }
                else if (ENUM_EVENTSOUND.PREDEFINED_1 <= type && type <= ENUM_EVENTSOUND.PREDEFINED_10)
                {
                    SoundPlayer player = new SoundPlayer();
                    // Preset n maps to file pre<n>.wav in soundfolder; for example PREDEFINED_3 gives
                    // "<soundfolder>\pre3.wav".
                    player.SoundLocation = String.Format("{0}\\pre{1}.wav", soundfolder, type - ENUM_EVENTSOUND.PREDEFINED_1 + 1);
                    // Load reads the file synchronously, so a missing or unreadable pre<n>.wav
                    // throws here and Play returns false. Play then starts playback on another
                    // thread and returns at once.
                    player.Load();
                    player.Play();
                }
                return true;
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("DorreBex", "EventSound", "Play", ex.Message);
            }

            return false;
        }
    }
}
