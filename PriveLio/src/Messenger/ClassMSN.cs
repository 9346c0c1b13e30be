/*
 * Sends a music-status string to every top-level window of class MsnMsgrUIManager with
 * WM_COPYDATA, filled with artist and title or left empty. Each method builds the string, pins it
 * with VarPtr and records its address and byte size in a COPYDATASTRUCT. It then sends a pinned
 * copy of that struct to each matching window.
 */
#region Using...

using System;
using System.Runtime.InteropServices;

#endregion

namespace PriveLio.Messenger
{
    public class ClassMSN
    {
        [DllImport("user32", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(int Hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32", EntryPoint = "FindWindowExA")]
        private static extern int FindWindowEx(int hWnd1, int hWnd2, string lpsz1, string lpsz2);

        private const short WM_COPYDATA = 0x4A;
        public struct COPYDATASTRUCT
        {
            public int dwData;
            public int cbData;
            public int lpData;
        }

        /// <summary>
        /// Pins e and returns its address; the caller frees GC once the pointer is no longer used.
        /// </summary>
        public int VarPtr(object e, out GCHandle GC)
        {
            // Pinning keeps the garbage collector from moving e while native code reads the
            // returned address.
            GC = GCHandle.Alloc(e, GCHandleType.Pinned);
            return GC.AddrOfPinnedObject().ToInt32();
        }
        public void CleanStatus()
        {
            int Hwnd = 0;
            COPYDATASTRUCT cdata;
            GCHandle hMsg, hData;
            string MSG = "\\0Music\\01\\0";
            MSG += "";
            MSG += "\\0";
            MSG += "";
            MSG += "\\0";
            MSG += "";
            MSG += "\\0";
            MSG += "";
            MSG += "\\0";
            MSG += "";
            MSG += "\\0\\0";
            cdata.dwData = 1351;
            cdata.lpData = VarPtr(MSG, out hMsg);
            // Two bytes per UTF-16 char plus two after the last one, e.g. 10 chars give 22 bytes.
            cdata.cbData = (MSG.Length * 2) + 2;
            do
            {
                // Passing the previous handle resumes the search after it; 0 means none remain and
                // ends the loop.
                Hwnd = FindWindowEx(0, Hwnd, "MsnMsgrUIManager", null);
                if (Hwnd > 0)
                {
                    // cdata is boxed here, so the pin covers a copy; the string stays pinned until
                    // after the loop.
                    SendMessage(Hwnd, WM_COPYDATA, 0, VarPtr(cdata, out hData));
                    hData.Free();
                }
            }
            while (Hwnd != 0);
            hMsg.Free();
        }
        public void SetMessengerTrack(string artist, string title)
        {
            int Hwnd = 0;
            COPYDATASTRUCT cdata;
            GCHandle hMsg, hData;
            string MSG = "\\0Music\\01\\0";
            MSG += "{0} - {1}";
            MSG += "\\0";
            // The {0} - {1} field is sent as written, with no formatting applied.
            MSG += "X-Play™: " + artist;
            MSG += "\\0";
            MSG += title;
            MSG += "\\0";
            MSG += "";
            MSG += "\\0";
            MSG += "";
            MSG += "\\0\\0";
            cdata.dwData = 1351;
            cdata.lpData = VarPtr(MSG, out hMsg);
            cdata.cbData = (MSG.Length * 2) + 2;
            do
            {
                Hwnd = FindWindowEx(0, Hwnd, "MsnMsgrUIManager", null);
                if (Hwnd > 0)
                {
                    SendMessage(Hwnd, WM_COPYDATA, 0, VarPtr(cdata, out hData));
                    hData.Free();
                }
            }
            while (Hwnd != 0);
            hMsg.Free();
        }
    }
}
