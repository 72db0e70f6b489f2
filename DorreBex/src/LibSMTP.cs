/*
 * Binds a native SMTP client that keeps its message state inside the module. No call takes a
 * handle, so the setters and Add calls change state held by the library, Send reports success as a
 * bool, and all callers in the process share that one message. Every string entry point exists
 * twice: a plain form marshaled through the system ANSI code page and a W-prefixed form that sends
 * UTF-16. Calls without strings have only one form.
 */
using System;
using System.Runtime.InteropServices;

namespace DorreBex
{
    public class LibSMTP
    {
        /// <summary>
        /// SetXPriority receives these as plain ints, so the explicit numbers 2, 3 and 4 are what
        /// the native side sees and must not be renumbered.
        /// </summary>
        public enum ENUM_SMTP_PRIORITY
        {
            SMTP_PRIORITY_HIGH = 2,
            SMTP_PRIORITY_NORMAL = 3,
            SMTP_PRIORITY_LOW = 4,
        }

        /// <summary>
        /// Values 0 to 3 go to SetSecurityType as plain ints; a new member only works if the native
        /// module knows that number.
        /// </summary>
        public enum ENUM_SMTP_SECURITY
        {
            SMTP_SECURITY_NONE = 0,
            SMTP_SECURITY_TLS = 1,
            SMTP_SECURITY_SSL = 2,
            SMTP_SECURITY_AUTO = 3,
        }

        private const string module_name = "LibSMTP.dll";

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Initialize();

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Uninitialize();

        /// <summary>
        /// Ansi marshaling converts each string to the system code page for the call, so characters
        /// that code page lacks cannot arrive intact. The W-prefixed declarations below pass UTF-16
        /// unchanged.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddRecipient(string email, string name = null);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddBCCRecipient(string email, string name = null);

        /// <summary>
        /// Unlike the other recipient calls, name has no default here, so callers must always pass
        /// it explicitly, null included.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddCCRecipient(string email, string name);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddAttachment(string path);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddMsgLine(string text);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetSubject(string subject);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetSenderName(string sender);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetSenderMail(string sender);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetReplyTo(string reply);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetXMailer(string mailer);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLogin(string login);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetPassword(string pw);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetSecurityType(ENUM_SMTP_SECURITY security);

        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetXPriority(ENUM_SMTP_PRIORITY priority);

        /// <summary>
        /// When omitted, port and authenticate default at the call site to 0 and true. UInt16
        /// limits port to 0 through 65535, and the bool travels as a 4-byte BOOL.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetSMTPServer(string server, UInt16 port = 0, bool authenticate = true);

        /// <summary>
        /// The I1 attribute makes the marshaler read the result as a single byte, matching a native
        /// one-byte bool rather than the default 4-byte BOOL.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool Send();


        /// <summary>
        /// The W-prefixed entries send strings as UTF-16; WAddTo is the Unicode counterpart of
        /// AddRecipient despite its different name.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WAddTo(string email, string name = null);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WAddBCCRecipient(string email, string name = null);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WAddCCRecipient(string email, string name = null);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WAddAttachment(string path);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WAddMsgLine(string text);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WSetSubject(string value);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WSetSenderName(string value);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WSetSenderMail(string value);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WSetReplyTo(string value);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WSetXMailer(string value);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WSetLogin(string value);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WSetPassword(string value);

        /// <summary>
        /// Takes the same defaults as SetSMTPServer; only the string encoding differs.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WSetSMTPServer(string server, UInt16 port = 0, bool authenticate = true);
    }
}
