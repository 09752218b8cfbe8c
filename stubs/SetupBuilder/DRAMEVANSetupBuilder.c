/*
 * Stand-in for DRAMEVANSetupBuilder, the maker's native installer builder (not part of this
 * project). It only does what the 001 wrapper (CSetupBuilder, CPackage) calls.
 *
 * Template: any file whose first line is "DRAMEVAN-TEMPLATE <type> <version>".
 * Installer: the template, then the trailer
 *   "\n#DRAMEVAN-SETUP host=<host>;company=<company>;port=<port>;ssl=<0|1>;sum=XXXXXXXX\n"
 * where XXXXXXXX is the FNV-1a 32-bit checksum, in upper-case hex, of every byte before "XXXXXXXX".
 * Paths are Windows paths: a backslash is taken as the folder separator.
 * Result codes are Win32 codes: 0 success, 2 file not found, 13 invalid data, 29 write fault,
 * 87 invalid parameter, 122 buffer too small.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define TEMPLATE_MARK "DRAMEVAN-TEMPLATE "
#define SETUP_MARK "\n#DRAMEVAN-SETUP "
#define SUM_TAG ";sum="
#define SUM_LEN 8
#define SUM_SEED 2166136261u

static unsigned int checksum(unsigned int hash, const unsigned char *data, size_t size)
{
    size_t i;
    for (i = 0; i < size; i++)
    {
        hash = (hash ^ data[i]) * 16777619u;
    }
    return hash;
}

/* Opens a file by its Windows path: backslashes are read as '/'. */
static FILE *open_file(const char *name, const char *mode)
{
    char *path = strdup(name);
    char *p;
    FILE *file;

    for (p = path; *p; p++)
    {
        if (*p == '\\') *p = '/';
    }
    file = fopen(path, mode);
    free(path);
    return file;
}

/* Reads a whole file. Returns NULL if it cannot be read. */
static unsigned char *read_file(const char *name, size_t *size)
{
    FILE *file = open_file(name, "rb");
    unsigned char *data = NULL;
    long length;

    if (file == NULL) return NULL;
    if (fseek(file, 0, SEEK_END) == 0 && (length = ftell(file)) >= 0 && fseek(file, 0, SEEK_SET) == 0)
    {
        data = malloc((size_t)length + 1);
        if (data != NULL && fread(data, 1, (size_t)length, file) != (size_t)length)
        {
            free(data);
            data = NULL;
        }
        if (data != NULL)
        {
            data[length] = 0;
            *size = (size_t)length;
        }
    }
    fclose(file);
    return data;
}

/* Parses the template's first line; on success gives the type and the version's start and length. */
static int parse_header(const unsigned char *data, size_t size, unsigned int *type, const char **version, size_t *versionLength)
{
    const char *text = (const char *)data;
    const char *end;
    char *after;
    size_t mark = strlen(TEMPLATE_MARK);

    if (size < mark || memcmp(text, TEMPLATE_MARK, mark) != 0) return 0;
    end = memchr(text, '\n', size);
    if (end == NULL) return 0;
    *type = (unsigned int)strtoul(text + mark, &after, 10);
    if (after == text + mark || *after != ' ' || after + 1 >= end) return 0;
    *version = after + 1;
    *versionLength = (size_t)(end - *version);
    if ((*version)[*versionLength - 1] == '\r') (*versionLength)--;
    return 1;
}

unsigned int Generate(const char *inputFileName, const char *outputFileName, const char *host, const char *company, unsigned short port, int useSSL)
{
    unsigned char *data;
    size_t size, trailerSize;
    unsigned int type;
    const char *version;
    size_t versionLength;
    char *trailer;
    FILE *file;
    int written;

    if (inputFileName == NULL || outputFileName == NULL || host == NULL || company == NULL) return 87;
    data = read_file(inputFileName, &size);
    if (data == NULL) return 2;
    if (!parse_header(data, size, &type, &version, &versionLength))
    {
        free(data);
        return 13;
    }

    trailerSize = strlen(host) + strlen(company) + 128;
    trailer = malloc(trailerSize);
    snprintf(trailer, trailerSize, SETUP_MARK "host=%s;company=%s;port=%u;ssl=%d" SUM_TAG, host, company, (unsigned int)port, useSSL ? 1 : 0);

    file = open_file(outputFileName, "wb");
    if (file == NULL)
    {
        free(trailer);
        free(data);
        return 2;
    }
    /* The checksum covers the template and the trailer up to the sum itself. */
    written = fwrite(data, 1, size, file) == size && fputs(trailer, file) >= 0
        && fprintf(file, "%08X\n", checksum(checksum(SUM_SEED, data, size), (unsigned char *)trailer, strlen(trailer))) == SUM_LEN + 1;
    written = (fclose(file) == 0) && written;
    free(trailer);
    free(data);
    return written ? 0 : 29;
}

unsigned int Verify(const char *inputFileName, unsigned int *type, char *version, unsigned int *versionSize)
{
    unsigned char *data;
    size_t size, signedSize, versionLength, at, mark = strlen(SETUP_MARK), tag = strlen(SUM_TAG);
    const char *templateVersion;
    unsigned int templateType;
    char sum[SUM_LEN + 1];
    unsigned int result = 13;

    /* *versionSize comes in as the size of the version buffer and goes out as the size needed. */
    if (inputFileName == NULL || type == NULL || versionSize == NULL) return 87;
    *type = 0;
    data = read_file(inputFileName, &size);
    if (data == NULL) return 2;

    if (size > SUM_LEN + 1 + mark + tag && data[size - 1] == '\n' && parse_header(data, size, &templateType, &templateVersion, &versionLength))
    {
        signedSize = size - SUM_LEN - 1;
        snprintf(sum, sizeof(sum), "%08X", checksum(SUM_SEED, data, signedSize));
        /* The trailer's mark must follow the template's first line; the checksum covers it. */
        at = signedSize - tag - mark;
        while (at > 0 && memcmp(data + at, SETUP_MARK, mark) != 0)
        {
            at--;
        }
        if (memcmp(data + signedSize - tag, SUM_TAG, tag) == 0 && memcmp(data + signedSize, sum, SUM_LEN) == 0
            && (const char *)data + at > templateVersion && memcmp(data + at, SETUP_MARK, mark) == 0)
        {
            *type = templateType;
            if (version == NULL || *versionSize < versionLength + 1)
            {
                result = 122;
            }
            else
            {
                memcpy(version, templateVersion, versionLength);
                version[versionLength] = 0;
                result = 0;
            }
            *versionSize = (unsigned int)versionLength + 1;
        }
    }
    free(data);
    return result;
}
