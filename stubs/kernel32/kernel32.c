/*
 * Stand-in for the kernel32.dll entries that RENMETIX.Win32.NativeMethods declares, for machines
 * without Windows. Mono reaches it through the dllmap in RENMETIX.Win32.dll.config.
 * Semaphores are POSIX named semaphores, shared by name across instances and processes; a handle
 * is an index into this process's table. Failures set errno, which Mono hands to
 * Marshal.GetLastWin32Error.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <semaphore.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/syscall.h>
#include <time.h>
#include <unistd.h>

#define MAX_HANDLES 256
#define WAIT_OBJECT_0 0x00000000u
#define WAIT_TIMEOUT 0x00000102u
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu

static struct { sem_t *sem; int maximum; } handles[MAX_HANDLES];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static sem_t *get(uint32_t handle, int *maximum)
{
	sem_t *sem = NULL;
	pthread_mutex_lock(&lock);
	if (handle >= 1 && handle <= MAX_HANDLES) {
		sem = handles[handle - 1].sem;
		if (maximum) *maximum = handles[handle - 1].maximum;
	}
	pthread_mutex_unlock(&lock);
	if (!sem) errno = EBADF;
	return sem;
}

uint32_t CreateSemaphoreA(void *attributes, int32_t initial, int32_t maximum, const char *name)
{
	char posix_name[256];
	sem_t *sem;
	uint32_t i;
	(void)attributes;
	if (initial < 0 || maximum < 1 || initial > maximum) { errno = EINVAL; return 0; }
	if (name) {
		/* A POSIX name is one component after the slash. */
		snprintf(posix_name, sizeof posix_name, "/%s", name);
		for (char *c = posix_name + 1; *c; c++) if (*c == '/') *c = '_';
		sem = sem_open(posix_name, O_CREAT, 0600, (unsigned)initial);
	} else {
		sem = sem_open("/kernel32stub_anon", O_CREAT | O_EXCL, 0600, (unsigned)initial);
		if (sem != SEM_FAILED) sem_unlink("/kernel32stub_anon");
	}
	if (sem == SEM_FAILED) return 0;
	pthread_mutex_lock(&lock);
	for (i = 0; i < MAX_HANDLES && handles[i].sem; i++) ;
	if (i < MAX_HANDLES) { handles[i].sem = sem; handles[i].maximum = maximum; }
	pthread_mutex_unlock(&lock);
	if (i == MAX_HANDLES) { sem_close(sem); errno = EMFILE; return 0; }
	return i + 1;
}

uint32_t WaitForSingleObject(uint32_t handle, uint32_t milliseconds)
{
	struct timespec until;
	int rc;
	sem_t *sem = get(handle, NULL);
	if (!sem) return WAIT_FAILED;
	if (milliseconds == INFINITE) {
		while ((rc = sem_wait(sem)) == -1 && errno == EINTR) ;
	} else {
		clock_gettime(CLOCK_REALTIME, &until);
		until.tv_sec += milliseconds / 1000;
		until.tv_nsec += (long)(milliseconds % 1000) * 1000000L;
		if (until.tv_nsec >= 1000000000L) { until.tv_sec++; until.tv_nsec -= 1000000000L; }
		while ((rc = sem_timedwait(sem, &until)) == -1 && errno == EINTR) ;
		if (rc == -1 && errno == ETIMEDOUT) return WAIT_TIMEOUT;
	}
	return rc == 0 ? WAIT_OBJECT_0 : WAIT_FAILED;
}

int ReleaseSemaphore(uint32_t handle, int32_t count, int32_t *previous)
{
	int maximum = 0, value = 0;
	sem_t *sem = get(handle, &maximum);
	if (!sem) return 0;
	if (count < 1 || sem_getvalue(sem, &value) != 0) { errno = EINVAL; return 0; }
	/* As on Windows, a release past the maximum count fails and changes nothing. */
	if (value + count > maximum) { errno = EOVERFLOW; return 0; }
	if (previous) *previous = value;
	while (count-- > 0) sem_post(sem);
	return 1;
}

int CloseHandle(uint32_t handle)
{
	sem_t *sem = NULL;
	pthread_mutex_lock(&lock);
	if (handle >= 1 && handle <= MAX_HANDLES) { sem = handles[handle - 1].sem; handles[handle - 1].sem = NULL; }
	pthread_mutex_unlock(&lock);
	if (!sem) { errno = EBADF; return 0; }
	return sem_close(sem) == 0;
}

uint32_t GetCurrentThreadId(void)
{
	return (uint32_t)syscall(SYS_gettid);
}

/* Linux cannot end one thread of a process from outside it: the call fails as unsupported. */
int TerminateThread(uint32_t thread, uint32_t exit_code)
{
	(void)thread; (void)exit_code;
	errno = ENOSYS;
	return 0;
}
