/* Stand-in for winmm.dll's PlaySound (src/SysFunction.cs Sound): there is no sound device, so nothing is
 * played and PlaySound answers FALSE, as Windows does when a sound can't be played. The caller ignores it. */

int PlaySound(const char *pszSound, int hmod, int fdwSound) { return 0; }
