/* Stand-in for kernel32.dll, written for oblaria: GetPrivateProfileString and
 * WritePrivateProfileString, as IniFileWorker (oblaria and Reestr) declares them (ANSI strings,
 * which Mono passes as UTF-8). Files are "[section]" lines followed by "key=value" lines;
 * section and key names match without regard to ASCII case or surrounding blanks. */
#include <ctype.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

struct ini_file
{
	char **lines;
	size_t count;
	int crlf;
};

/* MONO_IOMAP does not reach native code: the program's backslashes become slashes. */
static char *unix_path(const char *path)
{
	char *copy = strdup(path);
	char *p;
	if (!copy)
	{
		return NULL;
	}
	for (p = copy; *p; p++)
	{
		if (*p == '\\')
		{
			*p = '/';
		}
	}
	return copy;
}

static void ini_free(struct ini_file *ini)
{
	size_t i;
	for (i = 0; i < ini->count; i++)
	{
		free(ini->lines[i]);
	}
	free(ini->lines);
	ini->lines = NULL;
	ini->count = 0;
}

static int ini_insert(struct ini_file *ini, size_t at, char *line)
{
	char **grown;
	if (!line)
	{
		return 0;
	}
	grown = realloc(ini->lines, (ini->count + 1) * sizeof(char *));
	if (!grown)
	{
		free(line);
		return 0;
	}
	ini->lines = grown;
	memmove(&ini->lines[at + 1], &ini->lines[at], (ini->count - at) * sizeof(char *));
	ini->lines[at] = line;
	ini->count++;
	return 1;
}

static void ini_delete(struct ini_file *ini, size_t at)
{
	free(ini->lines[at]);
	memmove(&ini->lines[at], &ini->lines[at + 1], (ini->count - at - 1) * sizeof(char *));
	ini->count--;
}

/* Reads the whole file into lines (without their line ends); a missing file gives no lines. */
static void ini_load(const char *path, struct ini_file *ini)
{
	FILE *f = fopen(path, "rb");
	char *data;
	long size;
	char *start;
	char *end;

	ini->lines = NULL;
	ini->count = 0;
	ini->crlf = 0;
	if (!f)
	{
		return;
	}
	fseek(f, 0, SEEK_END);
	size = ftell(f);
	fseek(f, 0, SEEK_SET);
	data = malloc(size > 0 ? (size_t)size + 1 : 1);
	if (!data)
	{
		fclose(f);
		return;
	}
	size = (long)fread(data, 1, size > 0 ? (size_t)size : 0, f);
	fclose(f);
	data[size] = 0;
	start = data;
	/* A UTF-8 byte order mark is skipped. */
	if (size >= 3 && (unsigned char)data[0] == 0xEF && (unsigned char)data[1] == 0xBB && (unsigned char)data[2] == 0xBF)
	{
		start += 3;
	}
	ini->crlf = strstr(start, "\r\n") != NULL;
	while (*start)
	{
		size_t length;
		char *line;
		end = strchr(start, '\n');
		length = end ? (size_t)(end - start) : strlen(start);
		if (length > 0 && start[length - 1] == '\r')
		{
			length--;
		}
		line = strndup(start, length);
		if (!ini_insert(ini, ini->count, line))
		{
			break;
		}
		if (!end)
		{
			break;
		}
		start = end + 1;
	}
	free(data);
}

static int ini_save(const char *path, struct ini_file *ini)
{
	FILE *f = fopen(path, "wb");
	size_t i;
	int ok;
	if (!f)
	{
		return 0;
	}
	for (i = 0; i < ini->count; i++)
	{
		fputs(ini->lines[i], f);
		fputs(ini->crlf ? "\r\n" : "\n", f);
	}
	ok = !ferror(f);
	return fclose(f) == 0 && ok;
}

/* The text between first and last (exclusive) with blanks cut off both ends, as a new string. */
static char *trimmed(const char *first, const char *last)
{
	while (first < last && isspace((unsigned char)*first))
	{
		first++;
	}
	while (last > first && isspace((unsigned char)last[-1]))
	{
		last--;
	}
	return strndup(first, (size_t)(last - first));
}

/* The name of a "[name]" line, or NULL when the line is no section header. */
static char *section_name(const char *line)
{
	const char *open;
	const char *close;
	while (isspace((unsigned char)*line))
	{
		line++;
	}
	if (*line != '[')
	{
		return NULL;
	}
	open = line + 1;
	close = strchr(open, ']');
	if (!close)
	{
		return NULL;
	}
	return trimmed(open, close);
}

/* Whether a "key=value" line has this key. */
static int line_has_key(const char *line, const char *key)
{
	const char *equals = strchr(line, '=');
	char *name;
	int same;
	if (!equals)
	{
		return 0;
	}
	name = trimmed(line, equals);
	same = name && strcasecmp(name, key) == 0;
	free(name);
	return same;
}

/* Index of the section's header line, or -1. */
static long find_section(struct ini_file *ini, const char *section)
{
	size_t i;
	for (i = 0; i < ini->count; i++)
	{
		char *name = section_name(ini->lines[i]);
		int same = name && strcasecmp(name, section) == 0;
		free(name);
		if (same)
		{
			return (long)i;
		}
	}
	return -1;
}

/* One past the section's last line (the next header, or the end). */
static size_t section_end(struct ini_file *ini, long header)
{
	size_t i;
	for (i = (size_t)header + 1; i < ini->count; i++)
	{
		char *name = section_name(ini->lines[i]);
		free(name);
		if (name)
		{
			break;
		}
	}
	return i;
}

static long find_key(struct ini_file *ini, long header, const char *key)
{
	size_t end = section_end(ini, header);
	size_t i;
	for (i = (size_t)header + 1; i < end; i++)
	{
		if (line_has_key(ini->lines[i], key))
		{
			return (long)i;
		}
	}
	return -1;
}

/* Copies the value of key in section (or def when there is none, or the file is missing) into
 * returned, at most size - 1 characters and a NUL; answers the number of characters copied. A
 * value in matching quotes loses them. */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *returned, int size,
	const char *file)
{
	struct ini_file ini;
	char *path;
	char *value = NULL;
	size_t length;
	long header;
	long at;

	if (!returned || size <= 0)
	{
		return 0;
	}
	pthread_mutex_lock(&lock);
	if (section && key && file && (path = unix_path(file)) != NULL)
	{
		ini_load(path, &ini);
		free(path);
		header = find_section(&ini, section);
		at = header >= 0 ? find_key(&ini, header, key) : -1;
		if (at >= 0)
		{
			const char *line = ini.lines[at];
			value = trimmed(strchr(line, '=') + 1, line + strlen(line));
			length = value ? strlen(value) : 0;
			if (length >= 2 && (value[0] == '"' || value[0] == '\'') && value[length - 1] == value[0])
			{
				memmove(value, value + 1, length - 2);
				value[length - 2] = 0;
			}
		}
		ini_free(&ini);
	}
	pthread_mutex_unlock(&lock);
	if (!value)
	{
		const char *d = def ? def : "";
		value = trimmed(d, d + strlen(d));
	}
	length = value ? strlen(value) : 0;
	if (length > (size_t)size - 1)
	{
		length = (size_t)size - 1;
	}
	if (length > 0)
	{
		memcpy(returned, value, length);
	}
	returned[length] = 0;
	free(value);
	return (int)length;
}

/* Sets key=value in section, making the file, the section and the key as needed; a NULL value
 * removes the key. Answers nonzero on success. */
int64_t WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
	struct ini_file ini;
	char *path;
	long header;
	long at;
	int ok = 1;

	if (!section || !key || !file)
	{
		return 0;
	}
	path = unix_path(file);
	if (!path)
	{
		return 0;
	}
	pthread_mutex_lock(&lock);
	ini_load(path, &ini);
	header = find_section(&ini, section);
	if (!value)
	{
		at = header >= 0 ? find_key(&ini, header, key) : -1;
		if (at >= 0)
		{
			ini_delete(&ini, (size_t)at);
		}
	}
	else
	{
		char *line = malloc(strlen(key) + strlen(value) + 2);
		if (!line)
		{
			ok = 0;
		}
		else
		{
			sprintf(line, "%s=%s", key, value);
			if (header < 0)
			{
				char *head = malloc(strlen(section) + 3);
				if (head)
				{
					sprintf(head, "[%s]", section);
				}
				ok = ini_insert(&ini, ini.count, head) && ini_insert(&ini, ini.count, line);
			}
			else if ((at = find_key(&ini, header, key)) >= 0)
			{
				free(ini.lines[at]);
				ini.lines[at] = line;
			}
			else
			{
				/* After the section's last non-blank line. */
				size_t end = section_end(&ini, header);
				while (end > (size_t)header + 1 && ini.lines[end - 1][strspn(ini.lines[end - 1], " \t")] == 0)
				{
					end--;
				}
				ok = ini_insert(&ini, end, line);
			}
		}
	}
	ok = ini_save(path, &ini) && ok;
	ini_free(&ini);
	pthread_mutex_unlock(&lock);
	free(path);
	return ok;
}
