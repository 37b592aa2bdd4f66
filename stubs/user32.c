/* Stand-in for Windows' user32.dll: only MessageBeep, which FlashCalc calls for each flashed number. */
#include <stdio.h>

int MessageBeep(unsigned int type)
{
	(void)type;
	fputc('\a', stderr);
	fflush(stderr);
	return 1;
}
