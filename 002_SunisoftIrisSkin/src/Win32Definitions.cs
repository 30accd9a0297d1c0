/*
 * Collects Win32 numeric constants (message ids, style and flag bits, hit-test, hook, menu,
 * cursor, key, system-metric and system-parameter codes) together with struct mirrors of native
 * user32 records, all for passing to and from Windows API calls. No logic runs here except
 * CURSORINFO.ToString. Some groups are bit flags meant to be OR-ed and tested with &, while others
 * are enumerated codes compared with ==. Many names are aliases that share one value. Every struct
 * uses C#'s default sequential layout, so the declared field order, field types and MarshalAs
 * attributes define the native memory layout that Windows reads and writes.
 */
using System;
using System.Runtime.InteropServices;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// Holds only const members and nested struct types, and being internal it is reachable from
	/// inside this assembly only.
	/// </summary>
	internal class Win32Definitions
	{
		/// <summary>
		/// Relationship codes for GetWindow; they are enumerated, so exactly one is passed per call
		/// rather than a combination.
		/// </summary>
		public const uint GW_HWNDFIRST = 0u;
		public const uint GW_HWNDLAST = 1u;
		public const uint GW_HWNDNEXT = 2u;
		public const uint GW_HWNDPREV = 3u;
		public const uint GW_CHILD = 5u;
		public const uint GW_ENABLEDPOPUP = 6u;
		/// <summary>
		/// Window message ids compared with == against a message's number, never combined. WM_QUIT
		/// (18) is listed out of numeric order between 17 and 19.
		/// </summary>
		public const uint WM_NULL = 0u;
		public const uint WM_CREATE = 1u;
		public const uint WM_DESTROY = 2u;
		public const uint WM_SETFOCUS = 7u;
		public const uint WM_KILLFOCUS = 8u;
		public const uint WM_ENABLE = 10u;
		public const uint WM_SETREDRAW = 11u;
		public const uint WM_SETTEXT = 12u;
		public const uint WM_GETTEXT = 13u;
		public const uint WM_GETTEXTLENGTH = 14u;
		public const uint WM_PAINT = 15u;
		public const uint WM_CLOSE = 16u;
		public const uint WM_QUERYENDSESSION = 17u;
		public const uint WM_QUERYOPEN = 19u;
		public const uint WM_ENDSESSION = 22u;
		public const uint WM_QUIT = 18u;
		public const uint WM_ERASEBKGND = 20u;
		public const uint WM_SYSCOLORCHANGE = 21u;
		public const uint WM_SHOWWINDOW = 24u;
		public const uint WM_WININICHANGE = 26u;
		/// <summary>
		/// WM_SETTINGCHANGE reuses WM_WININICHANGE's value 26, so a C# switch cannot list both
		/// names as separate cases; the compiler rejects the duplicate label.
		/// </summary>
		public const uint WM_SETTINGCHANGE = 26u;
		public const uint WM_DEVMODECHANGE = 27u;
		public const uint WM_ACTIVATEAPP = 28u;
		public const uint WM_FONTCHANGE = 29u;
		public const uint WM_TIMECHANGE = 30u;
		public const uint WM_CANCELMODE = 31u;
		public const uint WM_SETCURSOR = 32u;
		public const uint WM_MOUSEACTIVATE = 33u;
		public const uint WM_CHILDACTIVATE = 34u;
		public const uint WM_QUEUESYNC = 35u;
		public const uint WM_GETMINMAXINFO = 36u;
		public const uint WM_PAINTICON = 38u;
		public const uint WM_ICONERASEBKGND = 39u;
		public const uint WM_NEXTDLGCTL = 40u;
		public const uint WM_SPOOLERSTATUS = 42u;
		public const uint WM_DRAWITEM = 43u;
		public const uint WM_MEASUREITEM = 44u;
		public const uint WM_DELETEITEM = 45u;
		public const uint WM_VKEYTOITEM = 46u;
		public const uint WM_CHARTOITEM = 47u;
		public const uint WM_SETFONT = 48u;
		public const uint WM_GETFONT = 49u;
		public const uint WM_SETHOTKEY = 50u;
		public const uint WM_GETHOTKEY = 51u;
		public const uint WM_QUERYDRAGICON = 55u;
		public const uint WM_COMPAREITEM = 57u;
		public const uint WM_GETOBJECT = 61u;
		public const uint WM_COMPACTING = 65u;
		public const uint WM_COMMNOTIFY = 68u;
		public const uint WM_WINDOWPOSCHANGING = 70u;
		public const uint WM_WINDOWPOSCHANGED = 71u;
		public const uint WM_POWER = 72u;
		public const uint WM_COPYDATA = 74u;
		public const uint WM_CANCELJOURNAL = 75u;
		/// <summary>
		/// Messages sent to a scroll bar control window itself, not to a window with built-in bars.
		/// SBM_SETRANGEREDRAW (230) sits before SBM_GETRANGE (227), so numeric order differs from
		/// source order.
		/// </summary>
		public const uint SBM_SETPOS = 224u;
		public const uint SBM_GETPOS = 225u;
		public const uint SBM_SETRANGE = 226u;
		public const uint SBM_SETRANGEREDRAW = 230u;
		public const uint SBM_GETRANGE = 227u;
		public const uint SBM_ENABLE_ARROWS = 228u;
		public const uint SBM_SETSCROLLINFO = 233u;
		public const uint SBM_GETSCROLLINFO = 234u;
		/// <summary>
		/// Dialog, command, timer, scroll and menu messages in the 272–297 band.
		/// </summary>
		public const uint WM_INITDIALOG = 272u;
		public const uint WM_COMMAND = 273u;
		/// <summary>
		/// The wParam of this message carries one of the SC_ codes below; Win32 uses that value's
		/// low four bits internally, so compare (wParam &amp; 0xFFF0) with an SC_ code rather than
		/// wParam itself.
		/// </summary>
		public const uint WM_SYSCOMMAND = 274u;
		public const uint WM_TIMER = 275u;
		/// <summary>
		/// For WM_HSCROLL and WM_VSCROLL the low word of wParam holds one of the SB_ request codes
		/// defined further down.
		/// </summary>
		public const uint WM_HSCROLL = 276u;
		public const uint WM_VSCROLL = 277u;
		public const uint WM_INITMENU = 278u;
		public const uint WM_INITMENUPOPUP = 279u;
		public const uint WM_MENUSELECT = 287u;
		public const uint WM_MENUCHAR = 288u;
		public const uint WM_ENTERIDLE = 289u;
		public const uint WM_MENURBUTTONUP = 290u;
		public const uint WM_MENUDRAG = 291u;
		public const uint WM_MENUGETOBJECT = 292u;
		public const uint WM_UNINITMENUPOPUP = 293u;
		public const uint WM_MENUCOMMAND = 294u;
		public const uint WM_CHANGEUISTATE = 295u;
		public const uint WM_UPDATEUISTATE = 296u;
		public const uint WM_QUERYUISTATE = 297u;
		/// <summary>
		/// WM_MOUSEFIRST equals WM_MOUSEMOVE (512) and WM_MOUSELAST equals WM_XBUTTONDBLCLK (525),
		/// so the range test msg &gt;= 512 &amp;&amp; msg &lt;= 525 catches every client-area move,
		/// button press, release, double-click and wheel message.
		/// </summary>
		public const uint WM_MOUSEFIRST = 512u;
		public const uint WM_MOUSEMOVE = 512u;
		public const uint WM_LBUTTONDOWN = 513u;
		public const uint WM_LBUTTONUP = 514u;
		public const uint WM_LBUTTONDBLCLK = 515u;
		public const uint WM_RBUTTONDOWN = 516u;
		public const uint WM_RBUTTONUP = 517u;
		public const uint WM_RBUTTONDBLCLK = 518u;
		public const uint WM_MBUTTONDOWN = 519u;
		public const uint WM_MBUTTONUP = 520u;
		public const uint WM_MBUTTONDBLCLK = 521u;
		public const uint WM_MOUSEWHEEL = 522u;
		public const uint WM_XBUTTONDOWN = 523u;
		public const uint WM_XBUTTONUP = 524u;
		public const uint WM_XBUTTONDBLCLK = 525u;
		public const uint WM_MOUSELAST = 525u;
		/// <summary>
		/// System command codes, each a multiple of 16 starting at 61440, which keeps the low four
		/// bits free for Win32's own use. SC_SEPARATOR (61455) is the only one with those low bits
		/// set (61455 − 61440 = 15).
		/// </summary>
		public const uint SC_SIZE = 61440u;
		public const uint SC_MOVE = 61456u;
		public const uint SC_MINIMIZE = 61472u;
		public const uint SC_MAXIMIZE = 61488u;
		public const uint SC_NEXTWINDOW = 61504u;
		public const uint SC_PREVWINDOW = 61520u;
		public const uint SC_CLOSE = 61536u;
		public const uint SC_VSCROLL = 61552u;
		public const uint SC_HSCROLL = 61568u;
		public const uint SC_MOUSEMENU = 61584u;
		public const uint SC_KEYMENU = 61696u;
		public const uint SC_ARRANGE = 61712u;
		public const uint SC_RESTORE = 61728u;
		public const uint SC_TASKLIST = 61744u;
		public const uint SC_SCREENSAVE = 61760u;
		public const uint SC_HOTKEY = 61776u;
		public const uint SC_DEFAULT = 61792u;
		public const uint SC_MONITORPOWER = 61808u;
		public const uint SC_CONTEXTHELP = 61824u;
		public const uint SC_SEPARATOR = 61455u;
		/// <summary>
		/// Key-state bits found in the wParam of mouse messages; combine and test them with &amp;.
		/// MK_LRBUTTON is 3, the OR of MK_LBUTTON (1) and MK_RBUTTON (2): (wParam &amp; 3) != 0
		/// means either button is down, while (wParam &amp; 3) == 3 means both.
		/// </summary>
		public const uint MK_LBUTTON = 1u;
		public const uint MK_RBUTTON = 2u;
		public const uint MK_LRBUTTON = 3u;
		public const uint MK_SHIFT = 4u;
		public const uint MK_CONTROL = 8u;
		public const uint MK_MBUTTON = 16u;
		/// <summary>
		/// Non-client messages. WM_NCHITTEST answers with one of the HT codes below, and
		/// WM_NCCALCSIZE may answer with WVR_ flags.
		/// </summary>
		public const uint WM_NCCREATE = 129u;
		public const uint WM_NCDESTROY = 130u;
		public const uint WM_NCCALCSIZE = 131u;
		public const uint WM_NCHITTEST = 132u;
		public const uint WM_NCPAINT = 133u;
		public const uint WM_NCACTIVATE = 134u;
		public const uint WM_GETDLGCODE = 135u;
		public const uint WM_SYNCPAINT = 136u;
		/// <summary>
		/// Each non-client mouse message equals its client counterpart minus 352, for example
		/// WM_LBUTTONDOWN 513 − 352 = 161 = WM_NCLBUTTONDOWN and WM_MOUSEMOVE 512 − 352 = 160.
		/// </summary>
		public const uint WM_NCMOUSEMOVE = 160u;
		public const uint WM_NCLBUTTONDOWN = 161u;
		public const uint WM_NCLBUTTONUP = 162u;
		public const uint WM_NCLBUTTONDBLCLK = 163u;
		public const uint WM_NCRBUTTONDOWN = 164u;
		public const uint WM_NCRBUTTONUP = 165u;
		public const uint WM_NCRBUTTONDBLCLK = 166u;
		public const uint WM_NCMBUTTONDOWN = 167u;
		public const uint WM_NCMBUTTONUP = 168u;
		public const uint WM_NCMBUTTONDBLCLK = 169u;
		public const uint WM_NCXBUTTONDOWN = 171u;
		public const uint WM_NCXBUTTONUP = 172u;
		public const uint WM_NCXBUTTONDBLCLK = 173u;
		public const uint WM_INPUT = 255u;
		/// <summary>
		/// WM_KEYFIRST equals WM_KEYDOWN (256) and WM_KEYLAST equals WM_UNICHAR (265), so a range
		/// test over 256–265 covers ordinary and system key and character messages.
		/// </summary>
		public const uint WM_KEYFIRST = 256u;
		public const uint WM_KEYDOWN = 256u;
		public const uint WM_KEYUP = 257u;
		public const uint WM_CHAR = 258u;
		public const uint WM_DEADCHAR = 259u;
		public const uint WM_SYSKEYDOWN = 260u;
		public const uint WM_SYSKEYUP = 261u;
		public const uint WM_SYSCHAR = 262u;
		public const uint WM_SYSDEADCHAR = 263u;
		public const uint WM_UNICHAR = 265u;
		public const uint WM_KEYLAST = 265u;
		/// <summary>
		/// UNICODE_NOCHAR (65535) is not a message id. Win32 sends it as the wParam of WM_UNICHAR
		/// to ask whether the window handles that message at all.
		/// </summary>
		public const uint UNICODE_NOCHAR = 65535u;
		/// <summary>
		/// WM_IME_KEYLAST shares 271 with WM_IME_COMPOSITION, so the IME range 269–271 ends on that
		/// message.
		/// </summary>
		public const uint WM_IME_STARTCOMPOSITION = 269u;
		public const uint WM_IME_ENDCOMPOSITION = 270u;
		public const uint WM_IME_COMPOSITION = 271u;
		public const uint WM_IME_KEYLAST = 271u;
		/// <summary>
		/// Sent to a parent before a child control paints. The parent answers with a brush handle,
		/// and the kind of control is told apart only by which id in 306–312 arrives.
		/// </summary>
		public const uint WM_CTLCOLORMSGBOX = 306u;
		public const uint WM_CTLCOLOREDIT = 307u;
		public const uint WM_CTLCOLORLISTBOX = 308u;
		public const uint WM_CTLCOLORBTN = 309u;
		public const uint WM_CTLCOLORDLG = 310u;
		public const uint WM_CTLCOLORSCROLLBAR = 311u;
		public const uint WM_CTLCOLORSTATIC = 312u;
		/// <summary>
		/// Sent to a popup menu window to obtain its menu handle. The value 481 lies outside the
		/// WM_ bands around it.
		/// </summary>
		public const uint MN_GETHMENU = 481u;
		/// <summary>
		/// WM_ENTERMENULOOP and WM_EXITMENULOOP bracket a modal menu loop, and WM_SIZING and
		/// WM_MOVING arrive repeatedly during a drag with a rectangle that may be edited.
		/// </summary>
		public const uint WM_PARENTNOTIFY = 528u;
		public const uint WM_ENTERMENULOOP = 529u;
		public const uint WM_EXITMENULOOP = 530u;
		public const uint WM_NEXTMENU = 531u;
		public const uint WM_SIZING = 532u;
		public const uint WM_CAPTURECHANGED = 533u;
		public const uint WM_MOVING = 534u;
		/// <summary>
		/// Hover and leave messages arrive only after TrackMouseEvent has been asked for them with
		/// TME_HOVER or TME_LEAVE (plus TME_NONCLIENT for the NC forms). Each request fires once,
		/// so tracking must be armed again after each leave.
		/// </summary>
		public const uint WM_NCMOUSELEAVE = 674u;
		public const uint WM_MOUSELEAVE = 675u;
		public const uint WM_MOUSEHOVER = 673u;
		public const uint WM_NCMOUSEHOVER = 672u;
		/// <summary>
		/// MessageBox style words are built by OR-ing one value from each group: a button set
		/// (0–6), an icon (16–64 or 128), a default button (0, 256, 512, 768) and a modality (0,
		/// 4096, 8192), plus miscellaneous bits. Example: MB_YESNO | MB_ICONQUESTION |
		/// MB_DEFBUTTON2 = 4 + 32 + 256 = 292.
		/// </summary>
		public const uint MB_OK = 0u;
		public const uint MB_OKCANCEL = 1u;
		public const uint MB_ABORTRETRYIGNORE = 2u;
		public const uint MB_YESNOCANCEL = 3u;
		public const uint MB_YESNO = 4u;
		public const uint MB_RETRYCANCEL = 5u;
		public const uint MB_CANCELTRYCONTINUE = 6u;
		public const uint MB_ICONHAND = 16u;
		public const uint MB_ICONQUESTION = 32u;
		public const uint MB_ICONEXCLAMATION = 48u;
		public const uint MB_ICONASTERISK = 64u;
		public const uint MB_USERICON = 128u;
		/// <summary>
		/// MB_ICONWARNING equals MB_ICONEXCLAMATION (48), MB_ICONERROR and MB_ICONSTOP equal
		/// MB_ICONHAND (16), and MB_ICONINFORMATION equals MB_ICONASTERISK (64). These are plain
		/// aliases, so no combined value can tell them apart.
		/// </summary>
		public const uint MB_ICONWARNING = 48u;
		public const uint MB_ICONERROR = 16u;
		public const uint MB_ICONINFORMATION = 64u;
		public const uint MB_ICONSTOP = 16u;
		public const uint MB_DEFBUTTON1 = 0u;
		public const uint MB_DEFBUTTON2 = 256u;
		public const uint MB_DEFBUTTON3 = 512u;
		public const uint MB_DEFBUTTON4 = 768u;
		public const uint MB_APPLMODAL = 0u;
		public const uint MB_SYSTEMMODAL = 4096u;
		public const uint MB_TASKMODAL = 8192u;
		public const uint MB_HELP = 16384u;
		public const uint MB_NOFOCUS = 32768u;
		public const uint MB_SETFOREGROUND = 65536u;
		public const uint MB_DEFAULT_DESKTOP_ONLY = 131072u;
		public const uint MB_TOPMOST = 262144u;
		public const uint MB_RIGHT = 524288u;
		public const uint MB_RTLREADING = 1048576u;
		public const uint MB_SERVICE_NOTIFICATION = 2097152u;
		/// <summary>
		/// Shares 262144 with MB_TOPMOST, so a style word carrying that bit reads the same under
		/// either name.
		/// </summary>
		public const uint MB_SERVICE_NOTIFICATION_NT3X = 262144u;
		/// <summary>
		/// Masks that pull one group out of a style word: MB_TYPEMASK 15 covers the button sets
		/// 0–6, MB_ICONMASK 240 the icons, MB_DEFMASK 3840 the default button, MB_MODEMASK 12288 =
		/// 4096|8192, and MB_MISCMASK 49152 = 16384|32768. Example with 292: 292 &amp; 15 = 4
		/// (yes/no), 292 &amp; 240 = 32 (question icon), 292 &amp; 3840 = 256 (second button).
		/// </summary>
		public const uint MB_TYPEMASK = 15u;
		public const uint MB_ICONMASK = 240u;
		public const uint MB_DEFMASK = 3840u;
		public const uint MB_MODEMASK = 12288u;
		public const uint MB_MISCMASK = 49152u;
		/// <summary>
		/// WM_NCHITTEST results, typed int because HTERROR and HTTRANSPARENT are negative. Some are
		/// aliases: HTGROWBOX and HTSIZE are both 4, HTREDUCE equals HTMINBUTTON (8) and HTZOOM
		/// equals HTMAXBUTTON (9).
		/// </summary>
		public const int HTERROR = -2;
		public const int HTTRANSPARENT = -1;
		public const int HTNOWHERE = 0;
		public const int HTCLIENT = 1;
		public const int HTCAPTION = 2;
		public const int HTSYSMENU = 3;
		public const int HTGROWBOX = 4;
		public const int HTSIZE = 4;
		public const int HTMENU = 5;
		public const int HTHSCROLL = 6;
		public const int HTVSCROLL = 7;
		public const int HTMINBUTTON = 8;
		public const int HTMAXBUTTON = 9;
		public const int HTLEFT = 10;
		public const int HTRIGHT = 11;
		public const int HTTOP = 12;
		public const int HTTOPLEFT = 13;
		public const int HTTOPRIGHT = 14;
		public const int HTBOTTOM = 15;
		public const int HTBOTTOMLEFT = 16;
		public const int HTBOTTOMRIGHT = 17;
		public const int HTBORDER = 18;
		public const int HTREDUCE = 8;
		public const int HTZOOM = 9;
		/// <summary>
		/// HTLEFT through HTBOTTOMRIGHT (10–17) are the resize edges and corners, and HTSIZEFIRST
		/// and HTSIZELAST bound them. The test code &gt;= 10 &amp;&amp; code &lt;= 17 therefore
		/// picks out any sizing border, while HTBORDER (18) falls outside it.
		/// </summary>
		public const int HTSIZEFIRST = 10;
		public const int HTSIZELAST = 17;
		public const int HTOBJECT = 19;
		public const int HTCLOSE = 20;
		public const int HTHELP = 21;
		public const int HTRESTORE = 22;
		/// <summary>
		/// HTCUSTOM (256) and HTCUSTOMBUTTON1–4 (8401–8404) lie far above the standard 19–22 codes,
		/// so they cannot collide with any value listed here.
		/// </summary>
		public const int HTCUSTOM = 256;
		public const int HTCUSTOMBUTTON1 = 8401;
		public const int HTCUSTOMBUTTON2 = 8402;
		public const int HTCUSTOMBUTTON3 = 8403;
		public const int HTCUSTOMBUTTON4 = 8404;
		/// <summary>
		/// Flags returned from WM_NCCALCSIZE when its wParam is nonzero. WVR_REDRAW 768 is
		/// WVR_HREDRAW | WVR_VREDRAW (256 + 512).
		/// </summary>
		public const uint WVR_ALIGNTOP = 16u;
		public const uint WVR_ALIGNLEFT = 32u;
		public const uint WVR_ALIGNBOTTOM = 64u;
		public const uint WVR_ALIGNRIGHT = 128u;
		public const uint WVR_HREDRAW = 256u;
		public const uint WVR_VREDRAW = 512u;
		public const uint WVR_REDRAW = 768u;
		public const uint WVR_VALIDRECTS = 1024u;
		/// <summary>
		/// Negative indices for GetWindowLong and SetWindowLong, typed int because nonnegative
		/// offsets address the window's extra bytes instead. In a 64-bit process GWL_WNDPROC,
		/// GWL_HINSTANCE, GWL_HWNDPARENT and GWL_USERDATA hold pointer-sized values and need the
		/// Ptr variants of those calls.
		/// </summary>
		public const int GWL_WNDPROC = -4;
		public const int GWL_HINSTANCE = -6;
		public const int GWL_HWNDPARENT = -8;
		public const int GWL_STYLE = -16;
		public const int GWL_EXSTYLE = -20;
		public const int GWL_USERDATA = -21;
		public const int GWL_ID = -12;
		/// <summary>
		/// Window style bits combined with |. WS_POPUP is 2147483648, the top bit, which would not
		/// fit a positive int; that is why the group is uint. WS_OVERLAPPED is 0 and adds nothing
		/// when OR-ed.
		/// </summary>
		public const uint WS_OVERLAPPED = 0u;
		public const uint WS_POPUP = 2147483648u;
		public const uint WS_CHILD = 1073741824u;
		public const uint WS_MINIMIZE = 536870912u;
		public const uint WS_VISIBLE = 268435456u;
		public const uint WS_DISABLED = 134217728u;
		public const uint WS_CLIPSIBLINGS = 67108864u;
		public const uint WS_CLIPCHILDREN = 33554432u;
		public const uint WS_MAXIMIZE = 16777216u;
		/// <summary>
		/// WS_CAPTION 12582912 is WS_BORDER | WS_DLGFRAME (8388608 + 4194304), so test for a
		/// caption with (style &amp; WS_CAPTION) == WS_CAPTION. A test of != 0 is also true for a
		/// bare border.
		/// </summary>
		public const uint WS_CAPTION = 12582912u;
		public const uint WS_BORDER = 8388608u;
		public const uint WS_DLGFRAME = 4194304u;
		public const uint WS_VSCROLL = 2097152u;
		public const uint WS_HSCROLL = 1048576u;
		public const uint WS_SYSMENU = 524288u;
		public const uint WS_THICKFRAME = 262144u;
		public const uint WS_GROUP = 131072u;
		public const uint WS_TABSTOP = 65536u;
		/// <summary>
		/// WS_MINIMIZEBOX shares 131072 with WS_GROUP, and WS_MAXIMIZEBOX shares 65536 with
		/// WS_TABSTOP. The same bit is read as a caption button on a top-level window and as a
		/// dialog navigation flag on a child control.
		/// </summary>
		public const uint WS_MINIMIZEBOX = 131072u;
		public const uint WS_MAXIMIZEBOX = 65536u;
		/// <summary>
		/// Extended style bits, read and written through GWL_EXSTYLE. WS_EX_LEFT, WS_EX_LTRREADING
		/// and WS_EX_RIGHTSCROLLBAR are 0: OR-ing them changes nothing and testing them with &amp;
		/// always yields 0, so they only name the default.
		/// </summary>
		public const uint WS_EX_DLGMODALFRAME = 1u;
		public const uint WS_EX_NOPARENTNOTIFY = 4u;
		public const uint WS_EX_TOPMOST = 8u;
		public const uint WS_EX_ACCEPTFILES = 16u;
		public const uint WS_EX_TRANSPARENT = 32u;
		public const uint WS_EX_MDICHILD = 64u;
		public const uint WS_EX_TOOLWINDOW = 128u;
		public const uint WS_EX_WINDOWEDGE = 256u;
		public const uint WS_EX_CLIENTEDGE = 512u;
		public const uint WS_EX_CONTEXTHELP = 1024u;
		public const uint WS_EX_RIGHT = 4096u;
		public const uint WS_EX_LEFT = 0u;
		public const uint WS_EX_RTLREADING = 8192u;
		public const uint WS_EX_LTRREADING = 0u;
		public const uint WS_EX_LEFTSCROLLBAR = 16384u;
		public const uint WS_EX_RIGHTSCROLLBAR = 0u;
		public const uint WS_EX_CONTROLPARENT = 65536u;
		public const uint WS_EX_STATICEDGE = 131072u;
		public const uint WS_EX_APPWINDOW = 262144u;
		/// <summary>
		/// WS_EX_OVERLAPPEDWINDOW 768 is WS_EX_WINDOWEDGE | WS_EX_CLIENTEDGE (256 + 512).
		/// WS_EX_PALETTEWINDOW 392 is WINDOWEDGE | TOOLWINDOW | TOPMOST (256 + 128 + 8).
		/// </summary>
		public const uint WS_EX_OVERLAPPEDWINDOW = 768u;
		public const uint WS_EX_PALETTEWINDOW = 392u;
		/// <summary>
		/// A window must carry WS_EX_LAYERED before UpdateLayeredWindow or
		/// SetLayeredWindowAttributes act on it; the ULW_ and AC_SRC_ constants below go with those
		/// calls.
		/// </summary>
		public const uint WS_EX_LAYERED = 524288u;
		public const uint WS_EX_NOINHERITLAYOUT = 1048576u;
		public const uint WS_EX_LAYOUTRTL = 4194304u;
		public const uint WS_EX_COMPOSITED = 33554432u;
		public const uint WS_EX_NOACTIVATE = 134217728u;
		/// <summary>
		/// wParam values for WM_SETICON and WM_GETICON that choose which icon of the window is set
		/// or read.
		/// </summary>
		public const uint ICON_SMALL = 0u;
		public const uint ICON_BIG = 1u;
		public const uint ICON_SMALL2 = 2u;
		/// <summary>
		/// Hook type ids for SetWindowsHookEx, enumerated, not flags. WH_MIN and WH_MINHOOK equal
		/// WH_MSGFILTER (−1), and WH_MAX and WH_MAXHOOK equal WH_MOUSE_LL (14), so together they
		/// give the inclusive range of ids.
		/// </summary>
		public const int WH_MIN = -1;
		public const int WH_MSGFILTER = -1;
		public const int WH_JOURNALRECORD = 0;
		public const int WH_JOURNALPLAYBACK = 1;
		public const int WH_KEYBOARD = 2;
		public const int WH_GETMESSAGE = 3;
		public const int WH_CALLWNDPROC = 4;
		public const int WH_CBT = 5;
		public const int WH_SYSMSGFILTER = 6;
		public const int WH_MOUSE = 7;
		public const int WH_HARDWARE = 8;
		public const int WH_DEBUG = 9;
		public const int WH_SHELL = 10;
		public const int WH_FOREGROUNDIDLE = 11;
		public const int WH_CALLWNDPROCRET = 12;
		public const int WH_KEYBOARD_LL = 13;
		public const int WH_MOUSE_LL = 14;
		public const int WH_MAX = 14;
		public const int WH_MINHOOK = -1;
		public const int WH_MAXHOOK = 14;
		/// <summary>
		/// nCode values that a WH_SHELL hook procedure receives.
		/// </summary>
		public const int HSHELL_WINDOWCREATED = 1;
		public const int HSHELL_WINDOWDESTROYED = 2;
		public const int HSHELL_ACTIVATESHELLWINDOW = 3;
		public const int HSHELL_WINDOWACTIVATED = 4;
		/// <summary>
		/// Hook codes. A hook procedure that receives a negative nCode must pass it straight to
		/// CallNextHookEx without acting on it. HC_NOREM is an alias of HC_NOREMOVE (3).
		/// </summary>
		public const int HC_ACTION = 0;
		public const int HC_GETNEXT = 1;
		public const int HC_SKIP = 2;
		public const int HC_NOREMOVE = 3;
		public const int HC_NOREM = 3;
		public const int HC_SYSMODALON = 4;
		public const int HC_SYSMODALOFF = 5;
		/// <summary>
		/// nCode values for a WH_CBT hook. For HCBT_CREATEWND, wParam is the new window's handle
		/// and lParam points at a CBT_CREATEWND (below), whose lpcs in turn points at a
		/// CREATESTRUCT.
		/// </summary>
		public const int HCBT_MOVESIZE = 0;
		public const int HCBT_MINMAX = 1;
		public const int HCBT_QS = 2;
		public const int HCBT_CREATEWND = 3;
		public const int HCBT_DESTROYWND = 4;
		public const int HCBT_ACTIVATE = 5;
		public const int HCBT_CLICKSKIPPED = 6;
		public const int HCBT_KEYSKIPPED = 7;
		public const int HCBT_SYSCOMMAND = 8;
		public const int HCBT_SETFOCUS = 9;
		/// <summary>
		/// Negative indices for GetClassLong. Entries that hold handles or the window procedure are
		/// pointer-sized in a 64-bit process and need the Ptr variant of the call.
		/// </summary>
		public const int GCL_MENUNAME = -8;
		public const int GCL_HBRBACKGROUND = -10;
		public const int GCL_HCURSOR = -12;
		public const int GCL_HICON = -14;
		public const int GCL_HMODULE = -16;
		public const int GCL_CBWNDEXTRA = -18;
		public const int GCL_CBCLSEXTRA = -20;
		public const int GCL_WNDPROC = -24;
		public const int GCL_STYLE = -26;
		public const int GCW_ATOM = -32;
		public const int GCL_HICONSM = -34;
		/// <summary>
		/// Class style bits, fixed when the class is registered and readable through GCL_STYLE.
		/// Because they belong to the class, setting one such as CS_DROPSHADOW affects every window
		/// created from that class.
		/// </summary>
		public const uint CS_VREDRAW = 1u;
		public const uint CS_HREDRAW = 2u;
		public const uint CS_DBLCLKS = 8u;
		public const uint CS_OWNDC = 32u;
		public const uint CS_CLASSDC = 64u;
		public const uint CS_PARENTDC = 128u;
		public const uint CS_NOCLOSE = 512u;
		public const uint CS_SAVEBITS = 2048u;
		public const uint CS_BYTEALIGNCLIENT = 4096u;
		public const uint CS_BYTEALIGNWINDOW = 8192u;
		public const uint CS_GLOBALCLASS = 16384u;
		public const uint CS_IME = 65536u;
		public const uint CS_DROPSHADOW = 131072u;
		/// <summary>
		/// Action codes for SystemParametersInfo. Pairing is not uniform: SPI_SETDRAGFULLWINDOWS
		/// (37) comes before SPI_GETDRAGFULLWINDOWS (38) and SPI_SETWORKAREA (47) before
		/// SPI_GETWORKAREA (48). Do not derive one code from its partner by adding or subtracting
		/// 1.
		/// </summary>
		public const uint SPI_GETBEEP = 1u;
		public const uint SPI_SETBEEP = 2u;
		public const uint SPI_GETMOUSE = 3u;
		public const uint SPI_SETMOUSE = 4u;
		public const uint SPI_GETBORDER = 5u;
		public const uint SPI_SETBORDER = 6u;
		public const uint SPI_GETKEYBOARDSPEED = 10u;
		public const uint SPI_SETKEYBOARDSPEED = 11u;
		public const uint SPI_LANGDRIVER = 12u;
		public const uint SPI_ICONHORIZONTALSPACING = 13u;
		public const uint SPI_GETSCREENSAVETIMEOUT = 14u;
		public const uint SPI_SETSCREENSAVETIMEOUT = 15u;
		public const uint SPI_GETSCREENSAVEACTIVE = 16u;
		public const uint SPI_SETSCREENSAVEACTIVE = 17u;
		public const uint SPI_GETGRIDGRANULARITY = 18u;
		public const uint SPI_SETGRIDGRANULARITY = 19u;
		public const uint SPI_SETDESKWALLPAPER = 20u;
		public const uint SPI_SETDESKPATTERN = 21u;
		public const uint SPI_GETKEYBOARDDELAY = 22u;
		public const uint SPI_SETKEYBOARDDELAY = 23u;
		public const uint SPI_ICONVERTICALSPACING = 24u;
		public const uint SPI_GETICONTITLEWRAP = 25u;
		public const uint SPI_SETICONTITLEWRAP = 26u;
		public const uint SPI_GETMENUDROPALIGNMENT = 27u;
		public const uint SPI_SETMENUDROPALIGNMENT = 28u;
		public const uint SPI_SETDOUBLECLKWIDTH = 29u;
		public const uint SPI_SETDOUBLECLKHEIGHT = 30u;
		public const uint SPI_GETICONTITLELOGFONT = 31u;
		public const uint SPI_SETDOUBLECLICKTIME = 32u;
		public const uint SPI_SETMOUSEBUTTONSWAP = 33u;
		public const uint SPI_SETICONTITLELOGFONT = 34u;
		public const uint SPI_GETFASTTASKSWITCH = 35u;
		public const uint SPI_SETFASTTASKSWITCH = 36u;
		public const uint SPI_SETDRAGFULLWINDOWS = 37u;
		public const uint SPI_GETDRAGFULLWINDOWS = 38u;
		/// <summary>
		/// SPI_GETNONCLIENTMETRICS fills a NONCLIENTMETRICS struct, whose cbSize must hold the
		/// marshaled size before the call.
		/// </summary>
		public const uint SPI_GETNONCLIENTMETRICS = 41u;
		public const uint SPI_SETNONCLIENTMETRICS = 42u;
		public const uint SPI_GETMINIMIZEDMETRICS = 43u;
		public const uint SPI_SETMINIMIZEDMETRICS = 44u;
		public const uint SPI_GETICONMETRICS = 45u;
		public const uint SPI_SETICONMETRICS = 46u;
		public const uint SPI_SETWORKAREA = 47u;
		public const uint SPI_GETWORKAREA = 48u;
		public const uint SPI_SETPENWINDOWS = 49u;
		public const uint SPI_GETHIGHCONTRAST = 66u;
		public const uint SPI_SETHIGHCONTRAST = 67u;
		public const uint SPI_GETKEYBOARDPREF = 68u;
		public const uint SPI_SETKEYBOARDPREF = 69u;
		public const uint SPI_GETSCREENREADER = 70u;
		public const uint SPI_SETSCREENREADER = 71u;
		public const uint SPI_GETANIMATION = 72u;
		public const uint SPI_SETANIMATION = 73u;
		public const uint SPI_GETFONTSMOOTHING = 74u;
		public const uint SPI_SETFONTSMOOTHING = 75u;
		public const uint SPI_SETDRAGWIDTH = 76u;
		public const uint SPI_SETDRAGHEIGHT = 77u;
		public const uint SPI_SETHANDHELD = 78u;
		public const uint SPI_GETLOWPOWERTIMEOUT = 79u;
		public const uint SPI_GETPOWEROFFTIMEOUT = 80u;
		public const uint SPI_SETLOWPOWERTIMEOUT = 81u;
		public const uint SPI_SETPOWEROFFTIMEOUT = 82u;
		public const uint SPI_GETLOWPOWERACTIVE = 83u;
		public const uint SPI_GETPOWEROFFACTIVE = 84u;
		public const uint SPI_SETLOWPOWERACTIVE = 85u;
		public const uint SPI_SETPOWEROFFACTIVE = 86u;
		public const uint SPI_SETCURSORS = 87u;
		public const uint SPI_SETICONS = 88u;
		public const uint SPI_GETDEFAULTINPUTLANG = 89u;
		public const uint SPI_SETDEFAULTINPUTLANG = 90u;
		public const uint SPI_SETLANGTOGGLE = 91u;
		public const uint SPI_GETWINDOWSEXTENSION = 92u;
		public const uint SPI_SETMOUSETRAILS = 93u;
		public const uint SPI_GETMOUSETRAILS = 94u;
		/// <summary>
		/// SPI_SETSCREENSAVERRUNNING and SPI_SCREENSAVERRUNNING are the same action (97) under two
		/// names.
		/// </summary>
		public const uint SPI_SETSCREENSAVERRUNNING = 97u;
		public const uint SPI_SCREENSAVERRUNNING = 97u;
		/// <summary>
		/// The accessibility GET/SET pairs (50–65) are listed after 97 even though their values are
		/// lower, so source order is not numeric order.
		/// </summary>
		public const uint SPI_GETFILTERKEYS = 50u;
		public const uint SPI_SETFILTERKEYS = 51u;
		public const uint SPI_GETTOGGLEKEYS = 52u;
		public const uint SPI_SETTOGGLEKEYS = 53u;
		public const uint SPI_GETMOUSEKEYS = 54u;
		public const uint SPI_SETMOUSEKEYS = 55u;
		public const uint SPI_GETSHOWSOUNDS = 56u;
		public const uint SPI_SETSHOWSOUNDS = 57u;
		public const uint SPI_GETSTICKYKEYS = 58u;
		public const uint SPI_SETSTICKYKEYS = 59u;
		public const uint SPI_GETACCESSTIMEOUT = 60u;
		public const uint SPI_SETACCESSTIMEOUT = 61u;
		public const uint SPI_GETSERIALKEYS = 62u;
		public const uint SPI_SETSERIALKEYS = 63u;
		public const uint SPI_GETSOUNDSENTRY = 64u;
		public const uint SPI_SETSOUNDSENTRY = 65u;
		public const uint SPI_GETSNAPTODEFBUTTON = 95u;
		public const uint SPI_SETSNAPTODEFBUTTON = 96u;
		public const uint SPI_GETMOUSEHOVERWIDTH = 98u;
		public const uint SPI_SETMOUSEHOVERWIDTH = 99u;
		public const uint SPI_GETMOUSEHOVERHEIGHT = 100u;
		public const uint SPI_SETMOUSEHOVERHEIGHT = 101u;
		public const uint SPI_GETMOUSEHOVERTIME = 102u;
		public const uint SPI_SETMOUSEHOVERTIME = 103u;
		public const uint SPI_GETWHEELSCROLLLINES = 104u;
		public const uint SPI_SETWHEELSCROLLLINES = 105u;
		public const uint SPI_GETMENUSHOWDELAY = 106u;
		public const uint SPI_SETMENUSHOWDELAY = 107u;
		public const uint SPI_GETSHOWIMEUI = 110u;
		public const uint SPI_SETSHOWIMEUI = 111u;
		public const uint SPI_GETMOUSESPEED = 112u;
		public const uint SPI_SETMOUSESPEED = 113u;
		public const uint SPI_GETSCREENSAVERRUNNING = 114u;
		public const uint SPI_GETDESKWALLPAPER = 115u;
		/// <summary>
		/// GET/SET pairs from 4096 upward, each GET even and its SET one higher.
		/// SPI_GETKEYBOARDCUES and SPI_GETMENUUNDERLINES share 4106, and their SETs share 4107, so
		/// they name one setting.
		/// </summary>
		public const uint SPI_GETACTIVEWINDOWTRACKING = 4096u;
		public const uint SPI_SETACTIVEWINDOWTRACKING = 4097u;
		public const uint SPI_GETMENUANIMATION = 4098u;
		public const uint SPI_SETMENUANIMATION = 4099u;
		public const uint SPI_GETCOMBOBOXANIMATION = 4100u;
		public const uint SPI_SETCOMBOBOXANIMATION = 4101u;
		public const uint SPI_GETLISTBOXSMOOTHSCROLLING = 4102u;
		public const uint SPI_SETLISTBOXSMOOTHSCROLLING = 4103u;
		public const uint SPI_GETGRADIENTCAPTIONS = 4104u;
		public const uint SPI_SETGRADIENTCAPTIONS = 4105u;
		public const uint SPI_GETKEYBOARDCUES = 4106u;
		public const uint SPI_SETKEYBOARDCUES = 4107u;
		public const uint SPI_GETMENUUNDERLINES = 4106u;
		public const uint SPI_SETMENUUNDERLINES = 4107u;
		public const uint SPI_GETACTIVEWNDTRKZORDER = 4108u;
		public const uint SPI_SETACTIVEWNDTRKZORDER = 4109u;
		public const uint SPI_GETHOTTRACKING = 4110u;
		public const uint SPI_SETHOTTRACKING = 4111u;
		public const uint SPI_GETMENUFADE = 4114u;
		public const uint SPI_SETMENUFADE = 4115u;
		public const uint SPI_GETSELECTIONFADE = 4116u;
		public const uint SPI_SETSELECTIONFADE = 4117u;
		public const uint SPI_GETTOOLTIPANIMATION = 4118u;
		public const uint SPI_SETTOOLTIPANIMATION = 4119u;
		public const uint SPI_GETTOOLTIPFADE = 4120u;
		public const uint SPI_SETTOOLTIPFADE = 4121u;
		public const uint SPI_GETCURSORSHADOW = 4122u;
		public const uint SPI_SETCURSORSHADOW = 4123u;
		public const uint SPI_GETMOUSESONAR = 4124u;
		public const uint SPI_SETMOUSESONAR = 4125u;
		public const uint SPI_GETMOUSECLICKLOCK = 4126u;
		public const uint SPI_SETMOUSECLICKLOCK = 4127u;
		public const uint SPI_GETMOUSEVANISH = 4128u;
		public const uint SPI_SETMOUSEVANISH = 4129u;
		public const uint SPI_GETFLATMENU = 4130u;
		public const uint SPI_SETFLATMENU = 4131u;
		public const uint SPI_GETDROPSHADOW = 4132u;
		public const uint SPI_SETDROPSHADOW = 4133u;
		public const uint SPI_GETBLOCKSENDINPUTRESETS = 4134u;
		public const uint SPI_SETBLOCKSENDINPUTRESETS = 4135u;
		public const uint SPI_GETUIEFFECTS = 4158u;
		public const uint SPI_SETUIEFFECTS = 4159u;
		/// <summary>
		/// A further block of GET/SET pairs starting at 8192, kept apart from the 4096 block.
		/// </summary>
		public const uint SPI_GETFOREGROUNDLOCKTIMEOUT = 8192u;
		public const uint SPI_SETFOREGROUNDLOCKTIMEOUT = 8193u;
		public const uint SPI_GETACTIVEWNDTRKTIMEOUT = 8194u;
		public const uint SPI_SETACTIVEWNDTRKTIMEOUT = 8195u;
		public const uint SPI_GETFOREGROUNDFLASHCOUNT = 8196u;
		public const uint SPI_SETFOREGROUNDFLASHCOUNT = 8197u;
		public const uint SPI_GETCARETWIDTH = 8198u;
		public const uint SPI_SETCARETWIDTH = 8199u;
		public const uint SPI_GETMOUSECLICKLOCKTIME = 8200u;
		public const uint SPI_SETMOUSECLICKLOCKTIME = 8201u;
		public const uint SPI_GETFONTSMOOTHINGTYPE = 8202u;
		public const uint SPI_SETFONTSMOOTHINGTYPE = 8203u;
		/// <summary>
		/// These are values read or written through SPI_GETFONTSMOOTHINGTYPE and its SET twin, not
		/// action codes, even though they sit among them.
		/// </summary>
		public const uint FE_FONTSMOOTHINGSTANDARD = 1u;
		public const uint FE_FONTSMOOTHINGCLEARTYPE = 2u;
		public const uint FE_FONTSMOOTHINGDOCKING = 32768u;
		public const uint SPI_GETFONTSMOOTHINGCONTRAST = 8204u;
		public const uint SPI_SETFONTSMOOTHINGCONTRAST = 8205u;
		public const uint SPI_GETFOCUSBORDERWIDTH = 8206u;
		public const uint SPI_SETFOCUSBORDERWIDTH = 8207u;
		public const uint SPI_GETFOCUSBORDERHEIGHT = 8208u;
		public const uint SPI_SETFOCUSBORDERHEIGHT = 8209u;
		public const uint SPI_GETFONTSMOOTHINGORIENTATION = 8210u;
		public const uint SPI_SETFONTSMOOTHINGORIENTATION = 8211u;
		/// <summary>
		/// Values for the font smoothing orientation setting; BGR is 0, so it is also what a zeroed
		/// result reads as.
		/// </summary>
		public const uint FE_FONTSMOOTHINGORIENTATIONBGR = 0u;
		public const uint FE_FONTSMOOTHINGORIENTATIONRGB = 1u;
		/// <summary>
		/// fWinIni flags for SET actions. SPIF_SENDCHANGE aliases SPIF_SENDWININICHANGE (2), and
		/// SPIF_UPDATEINIFILE | SPIF_SENDCHANGE = 3 both stores the setting and broadcasts the
		/// change.
		/// </summary>
		public const uint SPIF_UPDATEINIFILE = 1u;
		public const uint SPIF_SENDWININICHANGE = 2u;
		public const uint SPIF_SENDCHANGE = 2u;
		/// <summary>
		/// SetWindowPos flags combined with |, and also found in WINDOWPOS.flags. SWP_FRAMECHANGED
		/// makes Windows send WM_NCCALCSIZE, which is how a changed frame style takes effect.
		/// Example: SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_FRAMECHANGED = 1 + 2 + 4 + 32 = 39
		/// refreshes the frame without moving anything.
		/// </summary>
		public const uint SWP_NOSIZE = 1u;
		public const uint SWP_NOMOVE = 2u;
		public const uint SWP_NOZORDER = 4u;
		public const uint SWP_NOREDRAW = 8u;
		public const uint SWP_NOACTIVATE = 16u;
		public const uint SWP_FRAMECHANGED = 32u;
		public const uint SWP_SHOWWINDOW = 64u;
		public const uint SWP_HIDEWINDOW = 128u;
		public const uint SWP_NOCOPYBITS = 256u;
		public const uint SWP_NOOWNERZORDER = 512u;
		public const uint SWP_NOSENDCHANGING = 1024u;
		/// <summary>
		/// SWP_DRAWFRAME aliases SWP_FRAMECHANGED (32), and SWP_NOREPOSITION aliases
		/// SWP_NOOWNERZORDER (512).
		/// </summary>
		public const uint SWP_DRAWFRAME = 32u;
		public const uint SWP_NOREPOSITION = 512u;
		public const uint SWP_DEFERERASE = 8192u;
		public const uint SWP_ASYNCWINDOWPOS = 16384u;
		/// <summary>
		/// Insert-after values for SetWindowPos, given in its window-handle parameter. They are
		/// ints here, so convert them with new IntPtr(value) where an IntPtr is expected; −1 and −2
		/// keep their sign that way.
		/// </summary>
		public const int HWND_TOP = 0;
		public const int HWND_BOTTOM = 1;
		public const int HWND_TOPMOST = -1;
		public const int HWND_NOTOPMOST = -2;
		/// <summary>
		/// Menu flags. Several are 0 (MF_INSERT, MF_BYCOMMAND, MF_ENABLED, MF_UNCHECKED, MF_STRING,
		/// MF_UNHILITE), so each default is chosen by leaving its partner bit out. Values repeat
		/// with different meanings: 128 is MF_CHANGE, MF_HILITE and MF_END; 256 MF_APPEND and
		/// MF_OWNERDRAW; 512 MF_DELETE and MF_USECHECKBITMAPS; 4096 MF_REMOVE and MF_DEFAULT; 16384
		/// MF_HELP and MF_RIGHTJUSTIFY. The call receiving them decides the meaning.
		/// </summary>
		public const int MF_INSERT = 0;
		public const int MF_CHANGE = 128;
		public const int MF_APPEND = 256;
		public const int MF_DELETE = 512;
		public const int MF_REMOVE = 4096;
		public const int MF_BYCOMMAND = 0;
		public const int MF_BYPOSITION = 1024;
		public const int MF_SEPARATOR = 2048;
		public const int MF_ENABLED = 0;
		public const int MF_GRAYED = 1;
		public const int MF_DISABLED = 2;
		public const int MF_UNCHECKED = 0;
		public const int MF_CHECKED = 8;
		public const int MF_USECHECKBITMAPS = 512;
		public const int MF_STRING = 0;
		public const int MF_BITMAP = 4;
		public const int MF_OWNERDRAW = 256;
		public const int MF_POPUP = 16;
		public const int MF_MENUBARBREAK = 32;
		public const int MF_MENUBREAK = 64;
		public const int MF_UNHILITE = 0;
		public const int MF_HILITE = 128;
		public const int MF_DEFAULT = 4096;
		public const int MF_SYSMENU = 8192;
		public const int MF_HELP = 16384;
		public const int MF_RIGHTJUSTIFY = 16384;
		public const int MF_MOUSESELECT = 32768;
		public const int MF_END = 128;
		/// <summary>
		/// Private message ids for a window class start at WM_USER (1024); ids below it belong to
		/// the system.
		/// </summary>
		public const uint WM_USER = 1024u;
		/// <summary>
		/// MDI messages occupy 544–553 and 560 and 564. WM_ENTERSIZEMOVE and WM_EXITSIZEMOVE
		/// bracket a modal move or size loop, and WM_DROPFILES arrives only for windows with
		/// WS_EX_ACCEPTFILES.
		/// </summary>
		public const uint WM_MDICREATE = 544u;
		public const uint WM_MDIDESTROY = 545u;
		public const uint WM_MDIACTIVATE = 546u;
		public const uint WM_MDIRESTORE = 547u;
		public const uint WM_MDINEXT = 548u;
		public const uint WM_MDIMAXIMIZE = 549u;
		public const uint WM_MDITILE = 550u;
		public const uint WM_MDICASCADE = 551u;
		public const uint WM_MDIICONARRANGE = 552u;
		public const uint WM_MDIGETACTIVE = 553u;
		public const uint WM_MDISETMENU = 560u;
		public const uint WM_ENTERSIZEMOVE = 561u;
		public const uint WM_EXITSIZEMOVE = 562u;
		public const uint WM_DROPFILES = 563u;
		public const uint WM_MDIREFRESHMENU = 564u;
		/// <summary>
		/// dwFlags values for TRACKMOUSEEVENT. TME_CANCEL (the top bit) cancels the tracking kinds
		/// named alongside it, and TME_QUERY fills the struct with the current tracking instead of
		/// changing it.
		/// </summary>
		public const uint TME_HOVER = 1u;
		public const uint TME_LEAVE = 2u;
		public const uint TME_NONCLIENT = 16u;
		public const uint TME_QUERY = 1073741824u;
		public const uint TME_CANCEL = 2147483648u;
		/// <summary>
		/// A dwHoverTime of 4294967295 (all bits set, −1 as a signed int) selects the system hover
		/// time rather than a count of milliseconds.
		/// </summary>
		public const uint HOVER_DEFAULT = 4294967295u;
		/// <summary>
		/// Byte values for the BLENDFUNCTION used in alpha blending: AC_SRC_OVER as the blend
		/// operation, and AC_SRC_ALPHA as the alpha format when the source bitmap has per-pixel
		/// alpha. They are bytes because those fields are bytes.
		/// </summary>
		public const byte AC_SRC_OVER = 0;
		public const byte AC_SRC_ALPHA = 1;
		/// <summary>
		/// GetDCEx flags. DCX_WINDOW gives a DC for the whole window rectangle including the
		/// non-client area, which frame painting needs. DCX_NORESETDC aliases DCX_NORESETATTRS (4).
		/// </summary>
		public const uint DCX_WINDOW = 1u;
		public const uint DCX_CACHE = 2u;
		public const uint DCX_NORESETATTRS = 4u;
		public const uint DCX_NORESETDC = 4u;
		public const uint DCX_CLIPCHILDREN = 8u;
		public const uint DCX_CLIPSIBLINGS = 16u;
		public const uint DCX_PARENTCLIP = 32u;
		public const uint DCX_EXCLUDERGN = 64u;
		public const uint DCX_INTERSECTRGN = 128u;
		public const uint DCX_EXCLUDEUPDATE = 256u;
		public const uint DCX_NOCLIPCHILDREN = 8192u;
		/// <summary>
		/// Resource ids of system cursors, passed to LoadCursor with a null instance as integer
		/// resource ids rather than as strings.
		/// </summary>
		public const uint IDC_ARROW = 32512u;
		public const uint IDC_IBEAM = 32513u;
		public const uint IDC_WAIT = 32514u;
		public const uint IDC_CROSS = 32515u;
		public const uint IDC_UPARROW = 32516u;
		public const uint IDC_SIZE = 32640u;
		public const uint IDC_ICON = 32641u;
		public const uint IDC_SIZENWSE = 32642u;
		public const uint IDC_SIZENESW = 32643u;
		public const uint IDC_SIZEWE = 32644u;
		public const uint IDC_SIZENS = 32645u;
		public const uint IDC_SIZEALL = 32646u;
		public const uint IDC_NO = 32648u;
		public const uint IDC_HAND = 32649u;
		public const uint IDC_APPSTARTING = 32650u;
		public const uint IDC_HELP = 32651u;
		/// <summary>
		/// AnimateWindow flags. AW_HIDE hides instead of showing, and AW_ACTIVATE applies only when
		/// showing. Directions combine one horizontal and one vertical bit, for example AW_SLIDE |
		/// AW_HOR_POSITIVE | AW_VER_NEGATIVE = 262144 + 1 + 8 = 262153.
		/// </summary>
		public const uint AW_HOR_POSITIVE = 1u;
		public const uint AW_HOR_NEGATIVE = 2u;
		public const uint AW_VER_POSITIVE = 4u;
		public const uint AW_VER_NEGATIVE = 8u;
		public const uint AW_CENTER = 16u;
		public const uint AW_HIDE = 65536u;
		public const uint AW_ACTIVATE = 131072u;
		public const uint AW_SLIDE = 262144u;
		public const uint AW_BLEND = 524288u;
		/// <summary>
		/// Virtual-key codes, typed byte because all fit 0–255. VK_SHIFT, VK_CONTROL and VK_MENU
		/// (16–18) do not distinguish sides, while VK_LSHIFT to VK_RMENU (160–165) do.
		/// </summary>
		public const byte VK_LBUTTON = 1;
		public const byte VK_CANCEL = 3;
		public const byte VK_BACK = 8;
		public const byte VK_TAB = 9;
		public const byte VK_CLEAR = 12;
		public const byte VK_RETURN = 13;
		public const byte VK_SHIFT = 16;
		public const byte VK_CONTROL = 17;
		public const byte VK_MENU = 18;
		public const byte VK_CAPITAL = 20;
		public const byte VK_ESCAPE = 27;
		public const byte VK_SPACE = 32;
		public const byte VK_PRIOR = 33;
		public const byte VK_NEXT = 34;
		public const byte VK_END = 35;
		public const byte VK_HOME = 36;
		public const byte VK_LEFT = 37;
		public const byte VK_UP = 38;
		public const byte VK_RIGHT = 39;
		public const byte VK_DOWN = 40;
		public const byte VK_SELECT = 41;
		public const byte VK_EXECUTE = 43;
		public const byte VK_SNAPSHOT = 44;
		public const byte VK_HELP = 47;
		/// <summary>
		/// Digit codes equal the ASCII codes of '0'–'9' (48–57), so (char)VK_5 is '5' and VK_0 + n
		/// gives the code for digit n when n is 0–9.
		/// </summary>
		public const byte VK_0 = 48;
		public const byte VK_1 = 49;
		public const byte VK_2 = 50;
		public const byte VK_3 = 51;
		public const byte VK_4 = 52;
		public const byte VK_5 = 53;
		public const byte VK_6 = 54;
		public const byte VK_7 = 55;
		public const byte VK_8 = 56;
		public const byte VK_9 = 57;
		/// <summary>
		/// Letter codes equal the ASCII codes of the uppercase letters (65–90), so VK_A + 2 == VK_C
		/// and (char)VK_Q is 'Q', whatever the shift state.
		/// </summary>
		public const byte VK_A = 65;
		public const byte VK_B = 66;
		public const byte VK_C = 67;
		public const byte VK_D = 68;
		public const byte VK_E = 69;
		public const byte VK_F = 70;
		public const byte VK_G = 71;
		public const byte VK_H = 72;
		public const byte VK_I = 73;
		public const byte VK_J = 74;
		public const byte VK_K = 75;
		public const byte VK_L = 76;
		public const byte VK_M = 77;
		public const byte VK_N = 78;
		public const byte VK_O = 79;
		public const byte VK_P = 80;
		public const byte VK_Q = 81;
		public const byte VK_R = 82;
		public const byte VK_S = 83;
		public const byte VK_T = 84;
		public const byte VK_U = 85;
		public const byte VK_V = 86;
		public const byte VK_W = 87;
		public const byte VK_X = 88;
		public const byte VK_Y = 89;
		public const byte VK_Z = 90;
		/// <summary>
		/// Numpad digits run 96–105, so VK_NUMPAD0 + n gives the code for numpad digit n, and key −
		/// 96 recovers the digit.
		/// </summary>
		public const byte VK_NUMPAD0 = 96;
		public const byte VK_NUMPAD1 = 97;
		public const byte VK_NUMPAD2 = 98;
		public const byte VK_NUMPAD3 = 99;
		public const byte VK_NUMPAD4 = 100;
		public const byte VK_NUMPAD5 = 101;
		public const byte VK_NUMPAD6 = 102;
		public const byte VK_NUMPAD7 = 103;
		public const byte VK_NUMPAD8 = 104;
		public const byte VK_NUMPAD9 = 105;
		public const byte VK_MULTIPLY = 106;
		public const byte VK_ADD = 107;
		public const byte VK_SEPARATOR = 108;
		public const byte VK_SUBTRACT = 109;
		public const byte VK_DECIMAL = 110;
		public const byte VK_DIVIDE = 111;
		/// <summary>
		/// This run (246–254) is listed before VK_LWIN (91), so source order here is not numeric
		/// order.
		/// </summary>
		public const byte VK_ATTN = 246;
		public const byte VK_CRSEL = 247;
		public const byte VK_EXSEL = 248;
		public const byte VK_EREOF = 249;
		public const byte VK_PLAY = 250;
		public const byte VK_ZOOM = 251;
		public const byte VK_NONAME = 252;
		public const byte VK_PA1 = 253;
		public const byte VK_OEM_CLEAR = 254;
		public const byte VK_LWIN = 91;
		public const byte VK_RWIN = 92;
		public const byte VK_APPS = 93;
		public const byte VK_LSHIFT = 160;
		public const byte VK_RSHIFT = 161;
		public const byte VK_LCONTROL = 162;
		public const byte VK_RCONTROL = 163;
		public const byte VK_LMENU = 164;
		public const byte VK_RMENU = 165;
		/// <summary>
		/// ShowWindow commands, enumerated, not flags. SW_NORMAL equals SW_SHOWNORMAL (1),
		/// SW_MAXIMIZE equals SW_SHOWMAXIMIZED (3), and SW_MAX equals the last command,
		/// SW_FORCEMINIMIZE (11). They are short here, while WINDOWPLACEMENT.showCmd takes the same
		/// values as uint.
		/// </summary>
		public const short SW_HIDE = 0;
		public const short SW_SHOWNORMAL = 1;
		public const short SW_NORMAL = 1;
		public const short SW_SHOWMINIMIZED = 2;
		public const short SW_SHOWMAXIMIZED = 3;
		public const short SW_MAXIMIZE = 3;
		public const short SW_SHOWNOACTIVATE = 4;
		public const short SW_SHOW = 5;
		public const short SW_MINIMIZE = 6;
		public const short SW_SHOWMINNOACTIVE = 7;
		public const short SW_SHOWNA = 8;
		public const short SW_RESTORE = 9;
		public const short SW_SHOWDEFAULT = 10;
		public const short SW_FORCEMINIMIZE = 11;
		public const short SW_MAX = 11;
		/// <summary>
		/// UpdateLayeredWindow flags: ULW_COLORKEY uses a color key, ULW_ALPHA uses a
		/// BLENDFUNCTION, and ULW_OPAQUE draws the window opaque.
		/// </summary>
		public const uint ULW_COLORKEY = 1u;
		public const uint ULW_ALPHA = 2u;
		public const uint ULW_OPAQUE = 4u;
		/// <summary>
		/// Indexes into TITLEBARINFO.rgstate, where INDEX_TITLEBAR_SELF (0) holds the title bar's
		/// own state and 1–5 hold its buttons. rgstate is declared with SizeConst 6, equal to
		/// CCHILDREN_TITLEBAR, so indices 0 to 5 address it.
		/// </summary>
		public const uint INDEX_TITLEBAR_SELF = 0u;
		public const uint INDEX_TITLEBAR_IMEBUTTON = 1u;
		public const uint INDEX_TITLEBAR_MINBUTTON = 2u;
		public const uint INDEX_TITLEBAR_MAXBUTTON = 3u;
		public const uint INDEX_TITLEBAR_HELPBUTTON = 4u;
		public const uint INDEX_TITLEBAR_CLOSEBUTTON = 5u;
		public const uint INDEX_TITLEBAR_MAC = 6u;
		public const uint CCHILDREN_TITLEBAR = 6u;
		/// <summary>
		/// Accessibility state bits stored in the rgstate entries of TITLEBARINFO and
		/// SCROLLBARINFO. Test them with &amp;, for example (state &amp; STATE_SYSTEM_INVISIBLE) !=
		/// 0 for a hidden button. STATE_SYSTEM_INDETERMINATE aliases STATE_SYSTEM_MIXED (32).
		/// </summary>
		public const uint STATE_SYSTEM_UNAVAILABLE = 1u;
		public const uint STATE_SYSTEM_SELECTED = 2u;
		public const uint STATE_SYSTEM_FOCUSED = 4u;
		public const uint STATE_SYSTEM_PRESSED = 8u;
		public const uint STATE_SYSTEM_CHECKED = 16u;
		public const uint STATE_SYSTEM_MIXED = 32u;
		public const uint STATE_SYSTEM_INDETERMINATE = 32u;
		public const uint STATE_SYSTEM_READONLY = 64u;
		public const uint STATE_SYSTEM_HOTTRACKED = 128u;
		public const uint STATE_SYSTEM_DEFAULT = 256u;
		public const uint STATE_SYSTEM_EXPANDED = 512u;
		public const uint STATE_SYSTEM_COLLAPSED = 1024u;
		public const uint STATE_SYSTEM_BUSY = 2048u;
		public const uint STATE_SYSTEM_FLOATING = 4096u;
		public const uint STATE_SYSTEM_MARQUEED = 8192u;
		public const uint STATE_SYSTEM_ANIMATED = 16384u;
		public const uint STATE_SYSTEM_INVISIBLE = 32768u;
		public const uint STATE_SYSTEM_OFFSCREEN = 65536u;
		public const uint STATE_SYSTEM_SIZEABLE = 131072u;
		public const uint STATE_SYSTEM_MOVEABLE = 262144u;
		public const uint STATE_SYSTEM_SELFVOICING = 524288u;
		public const uint STATE_SYSTEM_FOCUSABLE = 1048576u;
		public const uint STATE_SYSTEM_SELECTABLE = 2097152u;
		public const uint STATE_SYSTEM_LINKED = 4194304u;
		public const uint STATE_SYSTEM_TRAVERSED = 8388608u;
		public const uint STATE_SYSTEM_MULTISELECTABLE = 16777216u;
		public const uint STATE_SYSTEM_EXTSELECTABLE = 33554432u;
		public const uint STATE_SYSTEM_ALERT_LOW = 67108864u;
		public const uint STATE_SYSTEM_ALERT_MEDIUM = 134217728u;
		public const uint STATE_SYSTEM_ALERT_HIGH = 268435456u;
		public const uint STATE_SYSTEM_PROTECTED = 536870912u;
		/// <summary>
		/// 1073741823 is 2^30 − 1, the low 30 bits, which covers every state bit above from 1 up to
		/// STATE_SYSTEM_PROTECTED (536870912).
		/// </summary>
		public const uint STATE_SYSTEM_VALID = 1073741823u;
		/// <summary>
		/// The low four bits of a button style (BS_TYPEMASK 15) hold an enumerated type 0–11,
		/// compared with == after masking; bits from 32 upward are flags. Example: style 4099 =
		/// BS_PUSHLIKE | BS_AUTOCHECKBOX (4096 + 3), and 4099 &amp; 15 = 3, an auto checkbox drawn
		/// like a push button.
		/// </summary>
		public const uint BS_PUSHBUTTON = 0u;
		public const uint BS_DEFPUSHBUTTON = 1u;
		public const uint BS_CHECKBOX = 2u;
		public const uint BS_AUTOCHECKBOX = 3u;
		public const uint BS_RADIOBUTTON = 4u;
		public const uint BS_3STATE = 5u;
		public const uint BS_AUTO3STATE = 6u;
		public const uint BS_GROUPBOX = 7u;
		public const uint BS_USERBUTTON = 8u;
		public const uint BS_AUTORADIOBUTTON = 9u;
		public const uint BS_PUSHBOX = 10u;
		public const uint BS_OWNERDRAW = 11u;
		public const uint BS_TYPEMASK = 15u;
		public const uint BS_LEFTTEXT = 32u;
		public const uint BS_TEXT = 0u;
		public const uint BS_ICON = 64u;
		public const uint BS_BITMAP = 128u;
		/// <summary>
		/// BS_CENTER 768 is BS_LEFT | BS_RIGHT and BS_VCENTER 3072 is BS_TOP | BS_BOTTOM. Read
		/// alignment by comparing (style &amp; 768) with 256, 512 or 768, and likewise with 3072,
		/// rather than testing single bits.
		/// </summary>
		public const uint BS_LEFT = 256u;
		public const uint BS_RIGHT = 512u;
		public const uint BS_CENTER = 768u;
		public const uint BS_TOP = 1024u;
		public const uint BS_BOTTOM = 2048u;
		public const uint BS_VCENTER = 3072u;
		public const uint BS_PUSHLIKE = 4096u;
		public const uint BS_MULTILINE = 8192u;
		public const uint BS_NOTIFY = 16384u;
		public const uint BS_FLAT = 32768u;
		/// <summary>
		/// BS_RIGHTBUTTON shares 32 with BS_LEFTTEXT, so the two are one flag under two names.
		/// </summary>
		public const uint BS_RIGHTBUTTON = 32u;
		/// <summary>
		/// Button messages. BM_GETCHECK returns BST_UNCHECKED, BST_CHECKED or BST_INDETERMINATE
		/// (0–2), while BM_GETSTATE returns those values in its low bits plus the BST_PUSHED and
		/// BST_FOCUS flags.
		/// </summary>
		public const uint BM_GETCHECK = 240u;
		public const uint BM_SETCHECK = 241u;
		public const uint BM_GETSTATE = 242u;
		public const uint BM_SETSTATE = 243u;
		public const uint BM_SETSTYLE = 244u;
		public const uint BM_CLICK = 245u;
		public const uint BM_GETIMAGE = 246u;
		public const uint BM_SETIMAGE = 247u;
		public const uint BST_UNCHECKED = 0u;
		public const uint BST_CHECKED = 1u;
		public const uint BST_INDETERMINATE = 2u;
		public const uint BST_PUSHED = 4u;
		public const uint BST_FOCUS = 8u;
		/// <summary>
		/// Button notification codes that arrive in the high word of WM_COMMAND's wParam, with the
		/// control id in the low word. BN_PUSHED, BN_UNPUSHED and BN_DBLCLK alias BN_HILITE,
		/// BN_UNHILITE and BN_DOUBLECLICKED.
		/// </summary>
		public const uint BN_CLICKED = 0u;
		public const uint BN_PAINT = 1u;
		public const uint BN_HILITE = 2u;
		public const uint BN_UNHILITE = 3u;
		public const uint BN_DISABLE = 4u;
		public const uint BN_DOUBLECLICKED = 5u;
		public const uint BN_PUSHED = 2u;
		public const uint BN_UNPUSHED = 3u;
		public const uint BN_DBLCLK = 5u;
		public const uint BN_SETFOCUS = 6u;
		public const uint BN_KILLFOCUS = 7u;
		/// <summary>
		/// Object ids stored as uint, so the negative Win32 values appear in two's-complement form:
		/// OBJID_SYSMENU 4294967295 is −1, OBJID_TITLEBAR −2, down to OBJID_NATIVEOM 4294967280 =
		/// −16. Use unchecked((int)value) where a signed id is expected.
		/// </summary>
		public const uint OBJID_WINDOW = 0u;
		public const uint OBJID_SYSMENU = 4294967295u;
		public const uint OBJID_TITLEBAR = 4294967294u;
		public const uint OBJID_MENU = 4294967293u;
		public const uint OBJID_CLIENT = 4294967292u;
		public const uint OBJID_VSCROLL = 4294967291u;
		public const uint OBJID_HSCROLL = 4294967290u;
		public const uint OBJID_SIZEGRIP = 4294967289u;
		public const uint OBJID_CARET = 4294967288u;
		public const uint OBJID_CURSOR = 4294967287u;
		public const uint OBJID_ALERT = 4294967286u;
		public const uint OBJID_SOUND = 4294967285u;
		public const uint OBJID_QUERYCLASSNAMEIDX = 4294967284u;
		public const uint OBJID_NATIVEOM = 4294967280u;
		/// <summary>
		/// Bar selectors for the scroll-bar calls. SB_CTL addresses a scroll bar control window
		/// itself, and SB_BOTH (3) is accepted only by calls that act on both bars at once.
		/// </summary>
		public const uint SB_HORZ = 0u;
		public const uint SB_VERT = 1u;
		public const uint SB_CTL = 2u;
		public const uint SB_BOTH = 3u;
		/// <summary>
		/// Scroll bar control styles. The alignment names share values (TOPALIGN = LEFTALIGN =
		/// SIZEBOXTOPLEFTALIGN = 2, BOTTOMALIGN = RIGHTALIGN = SIZEBOXBOTTOMRIGHTALIGN = 4), and
		/// which meaning applies depends on whether SBS_VERT or SBS_SIZEBOX is also set.
		/// </summary>
		public const uint SBS_HORZ = 0u;
		public const uint SBS_VERT = 1u;
		public const uint SBS_TOPALIGN = 2u;
		public const uint SBS_LEFTALIGN = 2u;
		public const uint SBS_BOTTOMALIGN = 4u;
		public const uint SBS_RIGHTALIGN = 4u;
		public const uint SBS_SIZEBOXTOPLEFTALIGN = 2u;
		public const uint SBS_SIZEBOXBOTTOMRIGHTALIGN = 4u;
		public const uint SBS_SIZEBOX = 8u;
		public const uint SBS_SIZEGRIP = 16u;
		/// <summary>
		/// Request codes in the low word of a WM_HSCROLL or WM_VSCROLL wParam; each vertical name
		/// has a horizontal twin with the same value. For SB_THUMBPOSITION and SB_THUMBTRACK the
		/// high word holds only a 16-bit position, so larger ranges read SCROLLINFO.nTrackPos
		/// instead.
		/// </summary>
		public const uint SB_LINEUP = 0u;
		public const uint SB_LINELEFT = 0u;
		public const uint SB_LINEDOWN = 1u;
		public const uint SB_LINERIGHT = 1u;
		public const uint SB_PAGEUP = 2u;
		public const uint SB_PAGELEFT = 2u;
		public const uint SB_PAGEDOWN = 3u;
		public const uint SB_PAGERIGHT = 3u;
		public const uint SB_THUMBPOSITION = 4u;
		public const uint SB_THUMBTRACK = 5u;
		public const uint SB_TOP = 6u;
		public const uint SB_LEFT = 6u;
		public const uint SB_BOTTOM = 7u;
		public const uint SB_RIGHT = 7u;
		public const uint SB_ENDSCROLL = 8u;
		/// <summary>
		/// SCROLLINFO.fMask bits. SIF_ALL 23 is RANGE | PAGE | POS | TRACKPOS (1 + 2 + 4 + 16) and
		/// leaves out SIF_DISABLENOSCROLL (8), which must be OR-ed in separately.
		/// </summary>
		public const uint SIF_RANGE = 1u;
		public const uint SIF_PAGE = 2u;
		public const uint SIF_POS = 4u;
		public const uint SIF_DISABLENOSCROLL = 8u;
		public const uint SIF_TRACKPOS = 16u;
		public const uint SIF_ALL = 23u;
		/// <summary>
		/// Indexes into SCROLLBARINFO.rgstate; index 0 is the bar itself.
		/// </summary>
		public const uint INDEX_SCROLLBAR_SELF = 0u;
		public const uint INDEX_SCROLLBAR_UP = 1u;
		public const uint INDEX_SCROLLBAR_UPPAGE = 2u;
		public const uint INDEX_SCROLLBAR_THUMB = 3u;
		public const uint INDEX_SCROLLBAR_DOWNPAGE = 4u;
		/// <summary>
		/// Bit values that may be combined, so a hot and pressed part reads as 3.
		/// </summary>
		public const uint SCROLL_STATE_HOT = 1u;
		public const uint SCROLL_STATE_PRESSED = 2u;
		public const uint SCROLL_STATE_DISABLED = 8u;
		/// <summary>
		/// GetSystemMetrics indices, enumerated. SM_CXFIXEDFRAME and SM_CYFIXEDFRAME alias
		/// SM_CXDLGFRAME and SM_CYDLGFRAME (7, 8), and SM_CXSIZEFRAME and SM_CYSIZEFRAME alias
		/// SM_CXFRAME and SM_CYFRAME (32, 33).
		/// </summary>
		public const uint SM_CXSCREEN = 0u;
		public const uint SM_CYSCREEN = 1u;
		public const uint SM_CXVSCROLL = 2u;
		public const uint SM_CYHSCROLL = 3u;
		public const uint SM_CYCAPTION = 4u;
		public const uint SM_CXBORDER = 5u;
		public const uint SM_CYBORDER = 6u;
		public const uint SM_CXDLGFRAME = 7u;
		public const uint SM_CYDLGFRAME = 8u;
		public const uint SM_CYVTHUMB = 9u;
		public const uint SM_CXHTHUMB = 10u;
		public const uint SM_CXICON = 11u;
		public const uint SM_CYICON = 12u;
		public const uint SM_CXCURSOR = 13u;
		public const uint SM_CYCURSOR = 14u;
		public const uint SM_CYMENU = 15u;
		public const uint SM_CXFULLSCREEN = 16u;
		public const uint SM_CYFULLSCREEN = 17u;
		public const uint SM_CYKANJIWINDOW = 18u;
		public const uint SM_MOUSEPRESENT = 19u;
		public const uint SM_CYVSCROLL = 20u;
		public const uint SM_CXHSCROLL = 21u;
		public const uint SM_DEBUG = 22u;
		public const uint SM_SWAPBUTTON = 23u;
		public const uint SM_RESERVED1 = 24u;
		public const uint SM_RESERVED2 = 25u;
		public const uint SM_RESERVED3 = 26u;
		public const uint SM_RESERVED4 = 27u;
		public const uint SM_CXMIN = 28u;
		public const uint SM_CYMIN = 29u;
		public const uint SM_CXSIZE = 30u;
		public const uint SM_CYSIZE = 31u;
		public const uint SM_CXFRAME = 32u;
		public const uint SM_CYFRAME = 33u;
		public const uint SM_CXMINTRACK = 34u;
		public const uint SM_CYMINTRACK = 35u;
		public const uint SM_CXDOUBLECLK = 36u;
		public const uint SM_CYDOUBLECLK = 37u;
		public const uint SM_CXICONSPACING = 38u;
		public const uint SM_CYICONSPACING = 39u;
		public const uint SM_MENUDROPALIGNMENT = 40u;
		public const uint SM_PENWINDOWS = 41u;
		public const uint SM_DBCSENABLED = 42u;
		public const uint SM_CMOUSEBUTTONS = 43u;
		public const uint SM_CXFIXEDFRAME = 7u;
		public const uint SM_CYFIXEDFRAME = 8u;
		public const uint SM_CXSIZEFRAME = 32u;
		public const uint SM_CYSIZEFRAME = 33u;
		public const uint SM_SECURE = 44u;
		public const uint SM_CXEDGE = 45u;
		public const uint SM_CYEDGE = 46u;
		public const uint SM_CXMINSPACING = 47u;
		public const uint SM_CYMINSPACING = 48u;
		public const uint SM_CXSMICON = 49u;
		public const uint SM_CYSMICON = 50u;
		public const uint SM_CYSMCAPTION = 51u;
		public const uint SM_CXSMSIZE = 52u;
		public const uint SM_CYSMSIZE = 53u;
		public const uint SM_CXMENUSIZE = 54u;
		public const uint SM_CYMENUSIZE = 55u;
		public const uint SM_ARRANGE = 56u;
		public const uint SM_CXMINIMIZED = 57u;
		public const uint SM_CYMINIMIZED = 58u;
		public const uint SM_CXMAXTRACK = 59u;
		public const uint SM_CYMAXTRACK = 60u;
		public const uint SM_CXMAXIMIZED = 61u;
		public const uint SM_CYMAXIMIZED = 62u;
		public const uint SM_NETWORK = 63u;
		public const uint SM_CLEANBOOT = 67u;
		public const uint SM_CXDRAG = 68u;
		public const uint SM_CYDRAG = 69u;
		public const uint SM_SHOWSOUNDS = 70u;
		public const uint SM_CXMENUCHECK = 71u;
		public const uint SM_CYMENUCHECK = 72u;
		public const uint SM_SLOWMACHINE = 73u;
		public const uint SM_MIDEASTENABLED = 74u;
		public const uint SM_MOUSEWHEELPRESENT = 75u;
		/// <summary>
		/// SM_XVIRTUALSCREEN and SM_YVIRTUALSCREEN can be negative when a monitor lies left of or
		/// above the primary one. The CX and CY pair gives the span across all monitors.
		/// </summary>
		public const uint SM_XVIRTUALSCREEN = 76u;
		public const uint SM_YVIRTUALSCREEN = 77u;
		public const uint SM_CXVIRTUALSCREEN = 78u;
		public const uint SM_CYVIRTUALSCREEN = 79u;
		public const uint SM_CMONITORS = 80u;
		public const uint SM_SAMEDISPLAYFORMAT = 81u;
		public const uint SM_IMMENABLED = 82u;
		public const uint SM_CXFOCUSBORDER = 83u;
		public const uint SM_CYFOCUSBORDER = 84u;
		public const uint SM_TABLETPC = 86u;
		public const uint SM_MEDIACENTER = 87u;
		public const uint SM_STARTER = 88u;
		public const uint SM_SERVERR2 = 89u;
		/// <summary>
		/// A separate block from 8192 of boolean queries, which return nonzero when true.
		/// </summary>
		public const uint SM_SHUTTINGDOWN = 8192u;
		public const uint SM_REMOTECONTROL = 8193u;
		public const uint SM_CARETBLINKINGENABLED = 8194u;
		public const int DEFAULT_BORDER_WIDTH = 5;
		/// <summary>
		/// Public parameterless constructor with an empty body; an instance holds no data, since
		/// every member above is const.
		/// </summary>
		public Win32Definitions()
		{
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct CURSORINFO
		{
			/// <summary>
			/// Set cbSize to Marshal.SizeOf of this struct before GetCursorInfo fills the rest.
			/// </summary>
			public uint cbSize;
			public uint flags;
			public IntPtr hCursor;
			/// <summary>
			/// Private, yet still part of the sequential layout, so native code fills it; outside
			/// the struct only ToString exposes its value.
			/// </summary>
			private System.Drawing.Point ptScreenPos;
			/// <summary>
			/// 显示示类的对象
			/// </summary>
			/// <returns>字符串</returns>
			public override string ToString()
			{
				// Builds comma-separated name=value pairs from the four fields. hCursor prints as
				// IntPtr's numeric value and ptScreenPos in Point's {X=..,Y=..} form.
				return string.Format("cbSize={0}, flags={1}, hCursor={2}, ptScreenPos={3}", this.cbSize, this.flags, this.hCursor, this.ptScreenPos);
			}
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct CBT_CREATEWND
		{
			/// <summary>
			/// Points at the CREATESTRUCT of the window being created; read it with
			/// Marshal.PtrToStructure.
			/// </summary>
			public IntPtr lpcs;
			public IntPtr hwndInsertAfter;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct COMBOBOXINFO
		{
			/// <summary>
			/// Set cbSize before GetComboBoxInfo. On return, hwndItem is the combo's edit part and
			/// hwndList its drop-down list window.
			/// </summary>
			public uint cbSize;
			public NativeRect.RECT rcItem;
			public NativeRect.RECT rcButton;
			public uint stateButton;
			public IntPtr hwndCombo;
			public IntPtr hwndItem;
			public IntPtr hwndList;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct CREATESTRUCT
		{
			/// <summary>
			/// Field order follows the native record, cy, cx, y, x, which is the reverse of the
			/// usual x, y, width, height; swapping them would read height as width.
			/// </summary>
			public IntPtr lpCreateParams;
			public IntPtr hInstance;
			public IntPtr hMenu;
			public IntPtr hwndParent;
			public int cy;
			public int cx;
			public int y;
			public int x;
			/// <summary>
			/// Typed int while dwExStyle is uint, so styles with the top bit set, such as WS_POPUP
			/// (2147483648), appear negative here; use unchecked((uint)style) before comparing with
			/// WS_ constants.
			/// </summary>
			public int style;
			/// <summary>
			/// Raw pointers, not strings, so the marshaler copies them untouched; convert with
			/// Marshal.PtrToString only when they really point at text.
			/// </summary>
			public IntPtr lpszName;
			public IntPtr lpszClass;
			public uint dwExStyle;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct LOGFONT
		{
			/// <summary>
			/// With byte fields and a 32-byte face name this record is 60 bytes (20 for the five
			/// ints, 8 for the bytes, 32 for the name), the ANSI LOGFONT layout. A negative
			/// lfHeight asks for character height, a positive one for cell height.
			/// </summary>
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation;
			public int lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			public byte lfCharSet;
			public byte lfOutPrecision;
			public byte lfClipPrecision;
			public byte lfQuality;
			public byte lfPitchAndFamily;
			/// <summary>
			/// The marshaler copies a fixed 32-byte block, so allocate lfFaceName with 32 entries
			/// before passing a LOGFONT to native code. The name ends at the first zero byte.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] lfFaceName;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct MSG
		{
			/// <summary>
			/// pt_x and pt_y lay out the native POINT as two consecutive ints, and wParam and
			/// lParam are IntPtr so the record matches pointer size in 32- and 64-bit processes.
			/// </summary>
			public IntPtr hwnd;
			public uint message;
			public IntPtr wParam;
			public IntPtr lParam;
			public int time;
			public int pt_x;
			public int pt_y;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct NCCALCSIZE_PARAMS
		{
			/// <summary>
			/// Three four-int rectangles in a row, so lppos starts 48 bytes in. When
			/// WM_NCCALCSIZE's wParam is nonzero, lParam points at this struct and the first
			/// rectangle is rewritten on return.
			/// </summary>
			public System.Drawing.Rectangle rgrc0;
			public System.Drawing.Rectangle rgrc1;
			public System.Drawing.Rectangle rgrc2;
			/// <summary>
			/// Points at the WINDOWPOS of the move in progress; read it with
			/// Marshal.PtrToStructure.
			/// </summary>
			public IntPtr lppos;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct NONCLIENTMETRICS
		{
			/// <summary>
			/// Five embedded 60-byte LOGFONTs make Marshal.SizeOf come to 340 (24 + 60 + 8 + 60 + 8
			/// + 180). That value must go into cbSize before SPI_GETNONCLIENTMETRICS, and it
			/// matches the ANSI form of the record.
			/// </summary>
			public uint cbSize;
			public int iBorderWidth;
			public int iScrollWidth;
			public int iScrollHeight;
			public int iCaptionWidth;
			public int iCaptionHeight;
			[MarshalAs(UnmanagedType.Struct)]
			public Win32Definitions.LOGFONT lfCaptionFont;
			public int iSmCaptionWidth;
			public int iSmCaptionHeight;
			[MarshalAs(UnmanagedType.Struct)]
			public Win32Definitions.LOGFONT lfSmCaptionFont;
			public int iMenuWidth;
			public int iMenuHeight;
			[MarshalAs(UnmanagedType.Struct)]
			public Win32Definitions.LOGFONT lfMenuFont;
			[MarshalAs(UnmanagedType.Struct)]
			public Win32Definitions.LOGFONT lfStatusFont;
			[MarshalAs(UnmanagedType.Struct)]
			public Win32Definitions.LOGFONT lfMessageFont;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct PAINTSTRUCT
		{
			/// <summary>
			/// Filled by BeginPaint and handed back to EndPaint. A nonzero fErase tells the painter
			/// to erase the background, and rcPaint is the area to redraw.
			/// </summary>
			public IntPtr hdc;
			public int fErase;
			public System.Drawing.Rectangle rcPaint;
			public int fRestore;
			public int fIncUpdate;
			/// <summary>
			/// Reserved tail of 32 bytes; it must stay so the record keeps its native size.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] rgbReserved;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct SCROLLBARINFO
		{
			/// <summary>
			/// Set cbSize before GetScrollBarInfo. xyThumbTop and xyThumbBottom are offsets within
			/// rcScrollBar, and dxyLineButton is the size of an arrow button.
			/// </summary>
			public uint cbSize;
			public NativeRect.RECT rcScrollBar;
			public int dxyLineButton;
			public int xyThumbTop;
			public int xyThumbBottom;
			public int reserved;
			/// <summary>
			/// Six state words, each a combination of STATE_SYSTEM_ bits, indexed by the
			/// INDEX_SCROLLBAR_ constants.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
			public uint[] rgstate;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct SCROLLINFO
		{
			/// <summary>
			/// fMask says which fields are read or written. nMax is inclusive, and with a page size
			/// the largest reachable nPos is nMax − nPage + 1; with nMin 0, nMax 99 and nPage 10,
			/// positions run 0 to 90.
			/// </summary>
			public uint cbSize;
			public uint fMask;
			public int nMin;
			public int nMax;
			public uint nPage;
			public int nPos;
			public int nTrackPos;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct STYLESTRUCT
		{
			/// <summary>
			/// Old and new style words, with the same bit meanings as the WS_ or WS_EX_ constants.
			/// </summary>
			public uint styleOld;
			public uint styleNew;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct TITLEBARINFO
		{
			/// <summary>
			/// Set cbSize before GetTitleBarInfo; rcTitleBar is the title bar's rectangle.
			/// </summary>
			public uint cbSize;
			public NativeRect.RECT rcTitleBar;
			/// <summary>
			/// Six state words, indexed by the INDEX_TITLEBAR_ constants and holding STATE_SYSTEM_
			/// bits.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
			public uint[] rgstate;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct TRACKMOUSEEVENT
		{
			/// <summary>
			/// Set cbSize before TrackMouseEvent. dwFlags takes TME_ bits, hwndTrack names the
			/// window to watch, and dwHoverTime may be HOVER_DEFAULT.
			/// </summary>
			public uint cbSize;
			public uint dwFlags;
			public IntPtr hwndTrack;
			public uint dwHoverTime;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct WINDOWINFO
		{
			/// <summary>
			/// Set cbSize before GetWindowInfo. dwStyle and dwExStyle hold the same bits as the WS_
			/// and WS_EX_ groups, and cxWindowBorders and cyWindowBorders give the border sizes.
			/// </summary>
			public uint cbSize;
			public System.Drawing.Rectangle rcWindow;
			public System.Drawing.Rectangle rcClient;
			public uint dwStyle;
			public uint dwExStyle;
			public uint dwWindowStatus;
			public uint cxWindowBorders;
			public uint cyWindowBorders;

			/// <summary>
			/// Private trailing shorts that keep the record at its native size, so Marshal.SizeOf
			/// matches what the native call expects.
			/// </summary>
			private short atomWindowType;
			private short wCreatorVersion;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct WINDOWPLACEMENT
		{
			/// <summary>
			/// length must hold the record's marshaled size. showCmd takes SW_ values, and
			/// rcNormalPosition is the restored bounds that apply even while the window is
			/// minimized or maximized.
			/// </summary>
			public uint length;
			public uint flags;
			public uint showCmd;
			public System.Drawing.Point ptMinPosition;
			public System.Drawing.Point ptMaxPosition;
			public System.Drawing.Rectangle rcNormalPosition;
		}
		/// <summary>
		/// 无法继承此结构
		/// </summary>
		public struct WINDOWPOS
		{
			/// <summary>
			/// Reached through the lParam of WM_WINDOWPOSCHANGING and WM_WINDOWPOSCHANGED, or
			/// through NCCALCSIZE_PARAMS.lppos. Writing changed fields back with
			/// Marshal.StructureToPtr while handling WM_WINDOWPOSCHANGING alters the pending move.
			/// </summary>
			public IntPtr hwnd;
			public IntPtr hwndInsertAfter;
			public int x;
			public int y;
			public int cx;
			public int cy;
			/// <summary>
			/// Holds SWP_ bits; when SWP_NOSIZE or SWP_NOMOVE is set, cx and cy or x and y are
			/// ignored.
			/// </summary>
			public uint flags;
		}
	}
}
