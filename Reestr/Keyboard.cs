/*
 * Reads and sets the Num Lock, Caps Lock and Scroll Lock toggles through user32. Each getter asks
 * GetKeyState about its key. Each setter reads the getter first and, only when the value differs,
 * simulates one press and release, which flips the toggle.
 */
namespace Reestr
{
  using System;
  using System.Runtime.InteropServices;
  using Microsoft.Win32;

  public class Keyboard
  {
    // Keyboard API constants and structs

    private enum VirtualKeyStates : byte
    {
      VK_CAPITAL = 0x14,
      VK_NUMLOCK = 0x90,
      VK_SCROLL = 0x91,
    };
    private const int KEYEVENTF_EXTENDEDKEY = 0x1;
    private const int KEYEVENTF_KEYUP = 0x2;
    [DllImport("User32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
    private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, IntPtr dwExtraInfo);
    [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
    private static extern short GetKeyState(VirtualKeyStates nVirtKey);

    // Keyboard Indicator functions
    public static bool NumLockState
    {
      get
      {
        bool numLockState = false;
        // Counts the key as on only when GetKeyState returns exactly 1, the toggled bit alone. Any
        // other value reads as off, including one that also has the pressed bit set.
        if (GetKeyState(VirtualKeyStates.VK_NUMLOCK) == 1)
        {
          numLockState = true;
        }
        return numLockState;
      }
      set
      {
        // The press below always flips the toggle, so without this early return, setting the
        // current value would change it.
        if (NumLockState == value)
          return;

        // Press and release the key to toggle its state.
        keybd_event(0x90, 0, KEYEVENTF_EXTENDEDKEY, new IntPtr(0));
        // The key-up flag completes the keystroke; a lone key-down event would leave the key
        // reported as held.
        keybd_event(0x90, 0, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, new IntPtr(0));
      }
    }
    public static bool CapsLockState
    {
      get
      {
        bool capsLockState = false;
        if (GetKeyState(VirtualKeyStates.VK_CAPITAL) == 1)
        {
          capsLockState = true;
        }
        return capsLockState;
      }
      set
      {
        if (CapsLockState == value)
          return;

        // Press and release the key to toggle its state.
        keybd_event(0x14, 0, KEYEVENTF_EXTENDEDKEY, new IntPtr(0));
        keybd_event(0x14, 0, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, new IntPtr(0));
      }
    }
    public static bool ScrollLockState
    {
      get
      {
        bool scrollLockState = false;
        if (GetKeyState(VirtualKeyStates.VK_SCROLL) == 1)
        {
          scrollLockState = true;
        }
        return scrollLockState;
      }
      set
      {
        if (ScrollLockState == value)
          return;

        // Press and release the key to toggle its state.
        keybd_event(0x91, 0, KEYEVENTF_EXTENDEDKEY, new IntPtr(0));
        keybd_event(0x91, 0, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, new IntPtr(0));
      }
    }
  }
}
