/* Stand-in for user32.dll, written for oblaria: GetSystemMetrics, SendMessage, GetKeyState and
 * keybd_event as a plain desktop machine answers them. The lock keys (Caps, Num, Scroll Lock)
 * keep a state of their own here, which keybd_event toggles and GetKeyState reports. */
#include <pthread.h>

#define VK_CAPITAL 0x14
#define VK_NUMLOCK 0x90
#define VK_SCROLL 0x91
#define KEYEVENTF_KEYUP 0x2

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static unsigned char toggled[256];
static unsigned char down[256];

/* A desktop (not a tablet, not docked) with a 1280 x 1024 screen and 17-pixel scroll bars. */
int GetSystemMetrics(int index)
{
	switch (index)
	{
	case 0: /* SM_CXSCREEN */
		return 1280;
	case 1: /* SM_CYSCREEN */
		return 1024;
	case 2: /* SM_CXVSCROLL */
	case 3: /* SM_CYHSCROLL */
		return 17;
	case 86: /* SM_TABLETPC */
		return 0;
	case 0x2003: /* SM_CONVERTIBLESLATEMODE: nonzero is laptop mode, 0 slate mode */
		return 1;
	case 0x2004: /* SM_SYSTEMDOCKED */
		return 0;
	default:
		return 0;
	}
}

/* The program sends WM_SETREDRAW only; there is no window to send it to. */
int SendMessage(void *hWnd, int wMsg, int wParam, int lParam)
{
	(void)hWnd;
	(void)wMsg;
	(void)wParam;
	(void)lParam;
	return 0;
}

/* Bit 0: the key is toggled on; bit 15: the key is down. */
short GetKeyState(int nVirtKey)
{
	int vk = nVirtKey & 0xFF;
	short state;
	pthread_mutex_lock(&lock);
	state = (short)((toggled[vk] ? 1 : 0) | (down[vk] ? 0x8000 : 0));
	pthread_mutex_unlock(&lock);
	return state;
}

/* A key press toggles a lock key; the release only ends the press. */
void keybd_event(unsigned char bVk, unsigned char bScan, int dwFlags, void *dwExtraInfo)
{
	(void)bScan;
	(void)dwExtraInfo;
	pthread_mutex_lock(&lock);
	if (dwFlags & KEYEVENTF_KEYUP)
	{
		down[bVk] = 0;
	}
	else
	{
		if (!down[bVk] && (bVk == VK_CAPITAL || bVk == VK_NUMLOCK || bVk == VK_SCROLL))
		{
			toggled[bVk] = !toggled[bVk];
		}
		down[bVk] = 1;
	}
	pthread_mutex_unlock(&lock);
}
