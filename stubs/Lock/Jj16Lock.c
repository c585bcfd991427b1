/*
 * Stands in for Jj16Lock64.dll, the lock device's library that QD2013/Lock/JjLock64.cs calls by
 * export ordinal (#1 ... #38). The device is not rebuilt and none is present: every check answers
 * false, every list and text comes back empty, logins fail, the licence checks report an error
 * code, and nothing is encoded or decoded. Built as libJj16Lock64.so, the name Mono looks for
 * beside the program for DllImport("Jj16Lock64.dll").
 */
#define EXPORT(ordinal) __asm__("\"#" #ordinal "\"")

/* No text: the caller's buffer is left empty. */
static int no_text(char *dest, int size)
{
    if (dest != 0 && size > 0)
        dest[0] = 0;
    return 0;
}

int CheckDogExist(void) EXPORT(1);
int CheckDogExist(void) { return 0; }

int CheckValidRegInfo(const char *mid) EXPORT(2);
int CheckValidRegInfo(const char *mid) { return 0; }

int DoUnPK(const char *data, char *dest, int size) EXPORT(3);
int DoUnPK(const char *data, char *dest, int size) { return no_text(dest, size); }

int DoPk(const char *data, char *dest, int size) EXPORT(4);
int DoPk(const char *data, char *dest, int size) { return no_text(dest, size); }

void OpenCommonMod(void) EXPORT(5);
void OpenCommonMod(void) { }

int SetLockNames(const char *names) EXPORT(6);
int SetLockNames(const char *names) { return 0; }

int SetLockIds(const char *ids) EXPORT(7);
int SetLockIds(const char *ids) { return 0; }

int CheckOpenIds(int kind) EXPORT(8);
int CheckOpenIds(int kind) { return 0; }

void SetAliasIDFile(const char *path) EXPORT(9);
void SetAliasIDFile(const char *path) { }

int OpenId(const char *mid) EXPORT(10);
int OpenId(const char *mid) { return 0; }

int ExistName(const char *name) EXPORT(12);
int ExistName(const char *name) { return 0; }

int ExistId(const char *mid) EXPORT(13);
int ExistId(const char *mid) { return 0; }

int UserLoginByLic(const char *path) EXPORT(14);
int UserLoginByLic(const char *path) { return 0; }

int UserLoginOut(void) EXPORT(15);
int UserLoginOut(void) { return 0; }

int DoGetOpenedHostInfo(char *dest, int size) EXPORT(16);
int DoGetOpenedHostInfo(char *dest, int size) { return no_text(dest, size); }

int DoGetNotExistOpenNames(char *dest, int size) EXPORT(17);
int DoGetNotExistOpenNames(char *dest, int size) { return no_text(dest, size); }

int DoGetOpenedLockIds(char *dest, int size) EXPORT(18);
int DoGetOpenedLockIds(char *dest, int size) { return no_text(dest, size); }

int DoGetCurSoftExpireInfo(int level, char *dest, int size) EXPORT(19);
int DoGetCurSoftExpireInfo(int level, char *dest, int size) { return no_text(dest, size); }

int UserLoginByCode(const char *code) EXPORT(21);
int UserLoginByCode(const char *code) { return 0; }

int UserLogin(const char *user, const char *password) EXPORT(22);
int UserLogin(const char *user, const char *password) { return 0; }

int DoGetLockIdByCurSoft(char *dest, int size) EXPORT(23);
int DoGetLockIdByCurSoft(char *dest, int size) { return no_text(dest, size); }

int DoGetLockIdByNameOrIds(const char *nameOrIds, char *dest, int size) EXPORT(24);
int DoGetLockIdByNameOrIds(const char *nameOrIds, char *dest, int size) { return no_text(dest, size); }

int ExistIdentInfo(void) EXPORT(25);
int ExistIdentInfo(void) { return 0; }

int DoGetIdentInfos(char *dest, int size) EXPORT(26);
int DoGetIdentInfos(char *dest, int size) { return no_text(dest, size); }

int DoGetSsLocalLockNos(char *dest, int size) EXPORT(27);
int DoGetSsLocalLockNos(char *dest, int size) { return no_text(dest, size); }

int DoGetSsLocalLockSns(char *dest, int size) EXPORT(28);
int DoGetSsLocalLockSns(char *dest, int size) { return no_text(dest, size); }

int DoGetSsLocalLockNoAndSns(char *dest, int size) EXPORT(29);
int DoGetSsLocalLockNoAndSns(char *dest, int size) { return no_text(dest, size); }

int DoGetSsLockKvs(const char *key, const char *valueKey, char *dest, int size) EXPORT(30);
int DoGetSsLockKvs(const char *key, const char *valueKey, char *dest, int size) { return no_text(dest, size); }

void ReInit(void) EXPORT(31);
void ReInit(void) { }

void CxUpdateIt(void) EXPORT(32);
void CxUpdateIt(void) { }

int ExistMainId(void) EXPORT(34);
int ExistMainId(void) { return 0; }

/* 1: the identification code does not match (JjLock.CheckLicError: 0 is a valid licence). */
unsigned int CheckLicError(const char *mid) EXPORT(35);
unsigned int CheckLicError(const char *mid) { return 1; }

unsigned int CheckMainIdError(void) EXPORT(36);
unsigned int CheckMainIdError(void) { return 1; }

void SetMainId(int mid) EXPORT(37);
void SetMainId(int mid) { }

int GetMainId(void) EXPORT(38);
int GetMainId(void) { return 0; }
