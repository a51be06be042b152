/*
 * Sends an e-mail through Simple MAPI from mapi32.dll, with the user shown the message in the mail
 * client's dialog. The calls must come in order: Logon stores the window and session, AddRecip and
 * Attach queue recipients and files, and Send marshals them into unmanaged arrays. Send then calls
 * MAPISendMail, frees those arrays and empties both queues. Logoff then ends the session. A
 * missing DLL or entry point makes Logon and Send return false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace com.selraren
{
    /// <summary>
    /// Sends an e-mail through the system's Simple MAPI client (mapi32.dll), which shows it to
    /// the user before sending. Where no MAPI client exists, Logon returns false.
    /// </summary>
    public class Mapi
    {
        private const int SUCCESS_SUCCESS = 0;
        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;
        private const int MAPI_TO = 1;
        private const int MAPI_CC = 2;

        private IntPtr session = IntPtr.Zero;
        private IntPtr window = IntPtr.Zero;
        private readonly List<MapiRecipDesc> recipients = new List<MapiRecipDesc>();
        private readonly List<string> attachments = new List<string>();

        /// <summary>
        /// Field order and types must match the native Simple MAPI structure, as
        /// LayoutKind.Sequential maps them one to one; do not reorder or add fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPILogon(IntPtr hwnd, string profileName, string password, int flags, int reserved, ref IntPtr session);

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPILogoff(IntPtr session, IntPtr hwnd, int flags, int reserved);

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        public bool Logon(IntPtr hwnd)
        {
            window = hwnd;
            try
            {
                // MAPI_LOGON_UI lets the client show its own log-on prompt when needed; success is
                // only the zero return.
                return MAPILogon(hwnd, null, null, MAPI_LOGON_UI, 0, ref session) == SUCCESS_SUCCESS;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return false;
            }
        }

        public void AddRecip(string address, string name, bool cc)
        {
            // The address is given the "SMTP:" prefix, and a null name falls back to the address;
            // cc picks MAPI_CC, otherwise MAPI_TO.
            recipients.Add(new MapiRecipDesc { recipClass = cc ? MAPI_CC : MAPI_TO, address = "SMTP:" + address, name = name ?? address });
        }

        public void Attach(string path)
        {
            attachments.Add(path);
        }

        public bool Send(string subject, string text)
        {
            var message = new MapiMessage { subject = subject, noteText = text };
            var cleanups = new List<Action>();
            try
            {
                message.recipCount = recipients.Count;
                message.recips = ToArray(recipients, cleanups);
                message.fileCount = attachments.Count;
                // A position of -1 tells MAPI not to place the attachment inside the body text.
                message.files = ToArray(attachments.ConvertAll(p => new MapiFileDesc { position = -1, path = p }), cleanups);
                // MAPI_DIALOG shows the message to the user before sending, so false also covers a
                // user who closes that dialog without sending.
                return MAPISendMail(session, window, message, MAPI_LOGON_UI | MAPI_DIALOG, 0) == SUCCESS_SUCCESS;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return false;
            }
            finally
            {
                // Runs after the native call returns, since MAPI reads the arrays during it; the
                // queues are emptied even on failure, so each Send starts from nothing.
                cleanups.ForEach(cleanup => cleanup());
                recipients.Clear();
                attachments.Clear();
            }
        }

        public void Logoff()
        {
            if (session != IntPtr.Zero)
            {
                MAPILogoff(session, window, 0, 0);
                session = IntPtr.Zero;
            }
        }

        private static IntPtr ToArray<T>(List<T> items, List<Action> cleanups)
        {
            // An empty list gives a null pointer, matching its count of zero.
            if (items.Count == 0)
            {
                return IntPtr.Zero;
            }
            // Elements are laid out back to back: for three items of size s they sit at offsets 0,
            // s and 2s.
            int size = Marshal.SizeOf(typeof(T));
            IntPtr array = Marshal.AllocHGlobal(size * items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                // fDeleteOld is false because the memory is freshly allocated and holds nothing to
                // free.
                Marshal.StructureToPtr(items[i], array + i * size, false);
            }
            cleanups.Add(() =>
            {
                for (int i = 0; i < items.Count; i++)
                {
                    // DestroyStructure frees the strings that StructureToPtr allocated for each
                    // element, before the block itself is freed.
                    Marshal.DestroyStructure(array + i * size, typeof(T));
                }
                Marshal.FreeHGlobal(array);
            });
            return array;
        }
    }
}
