/* Stand-in for mwrf32.dll, the IC card reader library (src/CardInteface/mwrf32.cs): no reader is present.
 * rf_init answers -1 (the callers take a handle <= 0 as "initialisation failed"); every call on a reader
 * answers -1, the non-zero status the callers take as failed. Only the functions the code calls are here. */

int rf_init(short port, int baud) { return -1; }
short rf_exit(int icdev) { return -1; }
short rf_beep(int icdev, int msec) { return -1; }
short rf_get_status(int icdev, unsigned char *state) { return -1; }
short rf_load_key(int icdev, int mode, int secnr, unsigned char *keybuff) { return -1; }
short rf_card(int icdev, int mode, unsigned char *snr) { return -1; }
short rf_authentication(int icdev, int mode, int secnr) { return -1; }
short rf_read(int icdev, int blocknr, unsigned char *databuff) { return -1; }
short rf_write(int icdev, int blocknr, unsigned char *databuff) { return -1; }
short rf_halt(int icdev) { return -1; }
