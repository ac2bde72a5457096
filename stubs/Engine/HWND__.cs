// Stand-in for the Win32 native window type (windef.h's HWND__) that native hosts hand over as a pointer.
/// <summary>A native window; only pointers to it are used, as window handles.</summary>
public struct HWND__
{
}
