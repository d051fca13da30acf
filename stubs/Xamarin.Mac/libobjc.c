/* Stand-in for macOS's /usr/lib/libobjc.dylib and BugSplat's framework, which this machine lacks.
   alloc gives a new zeroed BugSplat object; such an object is the text of the messages it has received,
   one line each, also printed on standard output. Selectors and strings arrive as UTF-8 text, a BOOL as an int. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define OBJECT_SIZE 4096

struct objc_super {
	char *receiver;
	void *super_class;
};

void *objc_msgSend (char *self, const char *selector, intptr_t arg1, intptr_t arg2, intptr_t arg3)
{
	char line[1024];

	if (strcmp (selector, "alloc") == 0)
		return calloc (1, OBJECT_SIZE);
	if (strcmp (selector, "initWithDatabase:appName:version:") == 0)
		snprintf (line, sizeof line, "[BugSplat initWithDatabase:%s appName:%s version:%s]\n", (char *) arg1, (char *) arg2, (char *) arg3);
	else if (strcmp (selector, "addAdditionalFile:") == 0)
		snprintf (line, sizeof line, "[BugSplat addAdditionalFile:%s]\n", (char *) arg1);
	else if (strcmp (selector, "setQuietMode:") == 0 || strcmp (selector, "setSuppressReply:") == 0)
		snprintf (line, sizeof line, "[BugSplat %s%s]\n", selector, (int) arg1 ? "YES" : "NO");
	else
		snprintf (line, sizeof line, "[BugSplat %s]\n", selector);
	size_t used = strlen (self);
	snprintf (self + used, OBJECT_SIZE - used, "%s", line);
	fputs (line, stdout);
	fflush (stdout);
	return self;
}

void *objc_msgSendSuper (struct objc_super *super, const char *selector, intptr_t arg1, intptr_t arg2, intptr_t arg3)
{
	return objc_msgSend (super->receiver, selector, arg1, arg2, arg3);
}
