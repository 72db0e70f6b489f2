/*
 * Declares a minimal set of COM interop types for the SAPI speech voice: the speak flags, an
 * interface exposing only Speak, and a coclass binding for creating the voice.
 */
using System;
using System.Runtime.InteropServices;

namespace SpeechLib {
    /// <summary>
    /// Bit flags meant to be combined with OR.
    /// </summary>
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib.SpeechVoiceSpeakFlags")]
    public enum SpeechVoiceSpeakFlags {
        SVSFDefault = 0x0,
        SVSFlagsAsync = 0x1,
        SVSFPurgeBeforeSpeak = 0x2,
        SVSFIsFilename = 0x4,
        SVSFIsXML = 0x8,
        SVSFIsNotXML = 0x10,
        SVSFPersistXML = 0x20,

        SVSFNLPSpeakPunc = 0x40,

        SVSFParseSapi = 0x80,
        SVSFParseSsml = 0x100,
        /// <summary>
        /// Equal to SVSFDefault, so autodetecting the markup format needs no bit.
        /// </summary>
        SVSFParseAutodetect = 0,

        SVSFNLPMask = 0x40,
        SVSFParseMask = 0x180,
        SVSFVoiceMask = 0x1FF,
        /// <summary>
        /// -0x200 is the bitwise complement of 0x1FF, so it covers every bit above the voice mask.
        /// </summary>
        SVSFUnusedFlags = -0x200
    }

    [ComImport, TypeIdentifier, Guid("269316D8-57BD-11D2-9EEE-00C04F797396")]
    public interface ISpeechVoice
    {

        /// <summary>
        /// Omitting Flags passes SVSFDefault, which leaves the async bit unset.
        /// </summary>
        [DispId(12)]
        int Speak([MarshalAs(UnmanagedType.BStr), In] string Text, [In] SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFDefault);
    }

    /// <summary>
    /// The SAPI voice object: new SpVoice() creates the COM class SpVoiceClass.
    /// </summary>
    [ComImport, Guid("269316D8-57BD-11D2-9EEE-00C04F797396"), CoClass(typeof(SpVoiceClass))]
    public interface SpVoice : ISpeechVoice
    {
    }

    [ComImport, Guid("96749377-3391-11D2-9EE3-00C04F797396")]
    public class SpVoiceClass
    {
    }
}
