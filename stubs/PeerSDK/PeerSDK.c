/*
 * libPeerSDK.so: a stand-in for the DVR maker's native PeerSDK and for the DVR behind it, neither of
 * which can be had. It exports the SDK functions that PeerSDK.NET's NativeMethods calls, under the
 * entry points that it declares, and simulates one DVR on this machine, kept in a folder:
 *
 * Device folder  $PEERSDK_DVR, by default "dvr" in the working directory.
 * Connect        refuses, with a message, an empty address, an address that is not this machine's
 *                (127.x.x.x, ::1, localhost), an empty user name and a device folder that is not
 *                there. The port, the password and the last two arguments are not checked.
 * Channels       16, numbered from 0. <dvr>/<channel>/ holds the channel's footage:
 *                  <yyyyMMddHHmmss>...jpg  a video frame: the JPEG's bytes as they are, with its size
 *                  <yyyyMMddHHmmss>...pcm  an audio frame: LPCM 16-bit 8 kHz
 *                the name gives the frame's time (to the second) and its order.
 * State          read from the folder when asked: a channel without a folder has lost video; one whose
 *                folder holds a file "motion" has motion; one with .pcm footage has audio; sensor N
 *                (4 sensors, from 0) is triggered while <dvr>/sensor<N> exists.
 * Defaults       picture settings 0.5; video format NTSC, detected automatically; no PTZ; 4 relays,
 *                pole NO; sensors enabled, polarity NO; the recorder records; the scheduler is off.
 * Events         a state event of a connected peer reports the device's state once, when subscribed:
 *                VideoLossChanged (lost channels active), VideoMotionChanged, SensorTriggered, and
 *                RecordStatusChanged for each channel with footage. A request made after the device
 *                folder has gone fails and raises the peer's ErrorOccurred.
 * Playback       Peer_PlaybackRange(from, to): the frames with from <= time < to of the channels in the
 *                channel mask (by default every channel with footage in range; bit n = channel n),
 *                delivered in time order on the stream's own thread once played, then Completed. PTS is
 *                the time since `from` in milliseconds. A frame file that can't be read raises the
 *                stream's ErrorOccurred with its message, and playback goes on.
 * IRF files      a 16-byte header: "IRF" and a zero byte, then the version, the video channel count and
 *                the audio channel count, each a 32-bit little-endian integer. A missing file, or one
 *                too short or without that mark, is refused with a message.
 *
 * The C# side allocates Peer, IrfFile, PeerResult, String and DateTime itself: their sizes are declared
 * again in NativeMethods.Types.cs. Memory from "new" is released with "delete".
 */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <dirent.h>
#include <errno.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

#define CHANNELS 16
#define SENSORS 4
#define RELAYS 4

typedef void (*Handler)(void* tag, void* args);
typedef struct Event { Handler handler; void* tag; struct PeerState* owner; } Event;

typedef struct String { uint16_t* chars; } String;
typedef struct PeerResult { int succeeded; char* message; } PeerResult;
typedef struct DateTime { int year, month, day, hour, minute, second; } DateTime;
typedef struct IrfFile { int version, video, audio; } IrfFile;

typedef struct IntList { int count; int items[CHANNELS]; } IntList;
typedef struct StateArgs { IntList active, deactive; } StateArgs; /* loss, motion and sensor events */
typedef struct RecordStatusArgs { int channel; } RecordStatusArgs;
typedef struct ErrorArgs { const char* message; } ErrorArgs;
typedef struct CompletedArgs { int succeeded; } CompletedArgs;
typedef struct FrameArgs { int type, channel, length, width, height; unsigned char* data; long long pts; DateTime time; } FrameArgs;

/* A channel (also its video, audio and PTZ), a relay or a sensor. */
typedef struct Item { struct PeerState* peer; int id; } Item;
typedef struct Collection { int count; Item items[CHANNELS]; } Collection;

typedef struct PeerState {
    char* dir;
    bool online;
    Collection channels, relays, sensors;
    Event error, loss, motion, sensor, record;
} PeerState;
typedef struct Peer { PeerState* state; } Peer;

typedef struct Frame { long long key; int channel, audio, order; DateTime time; char* path; } Frame;
typedef struct PeerStream {
    Frame* frames;
    int count, available;
    volatile int mask, stopped;
    time_t from;
    bool playing;
    pthread_t thread;
    Event error, video, audio, progress, completed;
} PeerStream;

void* new(unsigned int size) { return malloc(size); }
void delete(void* p) { free(p); }

/* Strings: the SDK's are UTF-16, the file system's and the messages UTF-8. */
static char* utf8(const String* s)
{
    size_t n = 0, j = 0;
    while (s->chars && s->chars[n]) n++;
    char* out = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s->chars[i];
        if (c >= 0xD800 && c < 0xDC00 && s->chars[i + 1] >= 0xDC00 && s->chars[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s->chars[++i] - 0xDC00);
        if (c < 0x80) out[j++] = c;
        else if (c < 0x800) { out[j++] = 0xC0 | c >> 6; out[j++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[j++] = 0xE0 | c >> 12; out[j++] = 0x80 | (c >> 6 & 0x3F); out[j++] = 0x80 | (c & 0x3F); }
        else { out[j++] = 0xF0 | c >> 18; out[j++] = 0x80 | (c >> 12 & 0x3F); out[j++] = 0x80 | (c >> 6 & 0x3F); out[j++] = 0x80 | (c & 0x3F); }
    }
    out[j] = 0;
    return out;
}

static uint16_t* utf16(const char* s)
{
    uint16_t* out = malloc((strlen(s) + 1) * sizeof *out);
    size_t j = 0;
    for (const unsigned char* p = (const unsigned char*)s; *p;) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= more ? 0x3F >> more : 0x7F;
        for (; more && (*p & 0xC0) == 0x80; more--) c = c << 6 | (*p++ & 0x3F);
        if (c >= 0x10000) { c -= 0x10000; out[j++] = 0xD800 | c >> 10; c = 0xDC00 | (c & 0x3FF); }
        out[j++] = c;
    }
    out[j] = 0;
    return out;
}

String* String_ConstructW(String* s, const uint16_t* chars)
{
    size_t n = 0;
    while (chars && chars[n]) n++;
    s->chars = calloc(n + 1, sizeof *s->chars);
    if (n) memcpy(s->chars, chars, n * sizeof *chars);
    return s;
}
uint16_t* String_Chars(String* s) { return s->chars; }
void String_Destroy(String* s) { free(s->chars); }

/* Results: a message means failure. */
static PeerResult* result(PeerResult* r, const char* format, ...)
{
    r->succeeded = format == NULL;
    r->message = NULL;
    if (format) {
        va_list args;
        va_start(args, format);
        if (vasprintf(&r->message, format, args) < 0) r->message = NULL;
        va_end(args);
    }
    return r;
}
bool PeerResult_Succeeded(PeerResult* r) { return r->succeeded; }
String* PeerResult_Message(PeerResult* r, String* s) { s->chars = utf16(r->message ? r->message : ""); return s; }
void PeerResult_Destroy(PeerResult* r) { free(r->message); r->message = NULL; }

DateTime* DateTime_Construct(DateTime* t, int year, int month, int day, int hour, int minute, int second, Peer* peer)
{
    *t = (DateTime){ year, month, day, hour, minute, second };
    return t;
}
void DateTime_Destroy(DateTime* t) { }
int DateTime_Year(DateTime* t) { return t->year; }
int DateTime_Month(DateTime* t) { return t->month; }
int DateTime_Day(DateTime* t) { return t->day; }
int DateTime_Hour(DateTime* t) { return t->hour; }
int DateTime_Minute(DateTime* t) { return t->minute; }
int DateTime_Second(DateTime* t) { return t->second; }

static long long key_of(const DateTime* t)
{
    return ((((t->year * 100LL + t->month) * 100 + t->day) * 100 + t->hour) * 100 + t->minute) * 100 + t->second;
}

static time_t seconds_of(const DateTime* t)
{
    struct tm tm = { .tm_year = t->year - 1900, .tm_mon = t->month - 1, .tm_mday = t->day,
                     .tm_hour = t->hour, .tm_min = t->minute, .tm_sec = t->second };
    return timegm(&tm);
}

/* Events */
static void fire(Event* e, void* args)
{
    if (e->handler) e->handler(e->tag, args);
}

static bool exists(const char* format, ...)
{
    char* path;
    struct stat st;
    va_list args;
    va_start(args, format);
    int n = vasprintf(&path, format, args);
    va_end(args);
    bool found = n >= 0 && stat(path, &st) == 0;
    if (n >= 0) free(path);
    return found;
}

/* Whether the channel's folder holds a frame file whose name ends with suffix. */
static bool has_footage(PeerState* p, int channel, const char* suffix)
{
    char* path;
    bool found = false;
    if (asprintf(&path, "%s/%d", p->dir, channel) < 0) return false;
    DIR* dir = opendir(path);
    for (struct dirent* e; dir && !found && (e = readdir(dir));) {
        size_t n = strlen(e->d_name);
        found = n > 4 && (suffix ? !strcmp(e->d_name + n - 4, suffix) : (!strcmp(e->d_name + n - 4, ".jpg") || !strcmp(e->d_name + n - 4, ".pcm")));
    }
    if (dir) closedir(dir);
    free(path);
    return found;
}

static bool is_lost(PeerState* p, int channel) { return !exists("%s/%d", p->dir, channel); }
static bool has_motion(PeerState* p, int channel) { return exists("%s/%d/motion", p->dir, channel); }
static bool is_triggered(PeerState* p, int sensor) { return exists("%s/sensor%d", p->dir, sensor); }

static void report(PeerState* p, Event* e)
{
    if (e == &p->record) {
        for (int c = 0; c < CHANNELS; c++)
            if (has_footage(p, c, NULL)) fire(e, &(RecordStatusArgs){ c });
        return;
    }
    bool (*state)(PeerState*, int) = e == &p->loss ? is_lost : e == &p->motion ? has_motion : e == &p->sensor ? is_triggered : NULL;
    if (!state) return;
    StateArgs args = { 0 };
    for (int i = 0; i < (e == &p->sensor ? SENSORS : CHANNELS); i++)
        if (state(p, i)) args.active.items[args.active.count++] = i;
    fire(e, &args);
}

void Event_Subscribe(Event* e, Handler handler, void* tag)
{
    e->handler = handler;
    e->tag = tag;
    if (e->owner && e->owner->online) report(e->owner, e);
}

int IntList_Count(IntList* l) { return l->count; }
int IntList_Item(IntList* l, int i) { return l->items[i]; }
IntList* VideoLossArgs_Lost(StateArgs* a) { return &a->active; }
IntList* VideoLossArgs_Changed(StateArgs* a) { return &a->deactive; }
IntList* VideoMotionArgs_Motion(StateArgs* a) { return &a->active; }
IntList* VideoMotionArgs_Changed(StateArgs* a) { return &a->deactive; }
IntList* SensorArgs_Triggered(StateArgs* a) { return &a->active; }
IntList* SensorArgs_Changed(StateArgs* a) { return &a->deactive; }
int RecordStatusChangedEventArgs_Channel(RecordStatusArgs* a) { return a->channel; }
PeerResult* ErrorArgs_Result(ErrorArgs* a, PeerResult* r) { return result(r, "%s", a->message); }
bool CompletedArgs_Succeeded(CompletedArgs* a) { return a->succeeded; }

/* The peer and its device */
static void fill(Collection* c, PeerState* p, int count)
{
    c->count = count;
    for (int i = 0; i < count; i++) c->items[i] = (Item){ p, i };
}

Peer* Peer_Construct(Peer* peer)
{
    PeerState* p = peer->state = calloc(1, sizeof *p);
    fill(&p->channels, p, CHANNELS);
    fill(&p->relays, p, RELAYS);
    fill(&p->sensors, p, SENSORS);
    p->error.owner = p->loss.owner = p->motion.owner = p->sensor.owner = p->record.owner = p;
    return peer;
}

void Peer_Destroy(Peer* peer)
{
    free(peer->state->dir);
    free(peer->state);
}

static bool is_loopback(const char* address)
{
    unsigned char ip[16];
    if (inet_pton(AF_INET, address, ip) == 1) return ip[0] == 127;
    if (inet_pton(AF_INET6, address, ip) == 1) return !memcmp(ip, "\0\0\0\0\0\0\0\0\0\0\0\0\0\0\0\1", 16);
    return !strcmp(address, "localhost");
}

PeerResult* Peer_Connect(Peer* peer, PeerResult* r, String* address, int port, String* user, String* password, String* option, bool enabled)
{
    PeerState* p = peer->state;
    char* host = utf8(address);
    char* name = utf8(user);
    const char* dir = getenv("PEERSDK_DVR");
    struct stat st;
    if (!dir || !*dir) dir = "dvr";
    if (!*host) result(r, "Connect refused: the address is empty");
    else if (!is_loopback(host)) result(r, "Connect refused: %s is not this machine; the stand-in DVR answers on 127.0.0.1 only", host);
    else if (!*name) result(r, "Connect refused: the user name is empty");
    else if (stat(dir, &st) != 0 || !S_ISDIR(st.st_mode)) result(r, "Connect refused: no DVR folder at %s", dir);
    else {
        free(p->dir);
        p->dir = strdup(dir);
        p->online = true;
        result(r, NULL);
    }
    free(host);
    free(name);
    return r;
}

/* A request to the device: fails, raising ErrorOccurred, once the device folder has gone. */
static bool request(PeerState* p, PeerResult* r, const char* what)
{
    if (!p->online) return !result(r, "%s: not connected", what);
    if (exists("%s", p->dir)) return true;
    result(r, "%s: the DVR at %s does not answer", what, p->dir);
    fire(&p->error, &(ErrorArgs){ r->message });
    return false;
}

Collection* Peer_Channels(Peer* peer) { return &peer->state->channels; }
Collection* Peer_Relays(Peer* peer) { return &peer->state->relays; }
Collection* Peer_Sensors(Peer* peer) { return &peer->state->sensors; }
int ChannelCollection_Count(Collection* c) { return c->count; }
int RelayCollection_Count(Collection* c) { return c->count; }
int SensorCollection_Count(Collection* c) { return c->count; }
Item* ChannelCollection_Item(Collection* c, int i) { return &c->items[i]; }
Item* RelayCollection_Item(Collection* c, int i) { return &c->items[i]; }
Item* SensorCollection_Item(Collection* c, int i) { return &c->items[i]; }
void* Peer_Recorder(Peer* peer) { return peer->state; }
void* Peer_Scheduler(Peer* peer) { return peer->state; }
bool Recorder_IsRecording(void* recorder) { return true; }
bool Scheduler_IsEnabled(void* scheduler) { return false; }
int Peer_VideoFormatDetection(Peer* peer) { return 0; /* Auto */ }
int Peer_VideoFormat(Peer* peer) { return 1; /* NTSC */ }
Event* Peer_ErrorOccurred(Peer* peer) { return &peer->state->error; }
Event* Peer_VideoLossChanged(Peer* peer) { return &peer->state->loss; }
Event* Peer_VideoMotionChanged(Peer* peer) { return &peer->state->motion; }
Event* Peer_SensorTriggered(Peer* peer) { return &peer->state->sensor; }
Event* Peer_RecordStatusChanged(Peer* peer) { return &peer->state->record; }

int PeerChannel_Id(Item* c) { return c->id; }
Item* PeerChannel_Video(Item* c) { return c; }
Item* PeerChannel_Audio(Item* c) { return c; }
Item* PeerVideo_PTZ(Item* c) { return c; }
bool PeerVideo_IsLost(Item* c) { return is_lost(c->peer, c->id); }
bool PeerVideo_HasMotion(Item* c) { return has_motion(c->peer, c->id); }
int PeerVideo_Format(Item* c) { return 1; /* NTSC */ }
double PeerVideo_Sharpness(Item* c) { return 0.5; }
double PeerVideo_Brightness(Item* c) { return 0.5; }
double PeerVideo_Contrast(Item* c) { return 0.5; }
double PeerVideo_Saturation(Item* c) { return 0.5; }
double PeerVideo_Hue(Item* c) { return 0.5; }
bool PeerAudio_IsAvailable(Item* c) { return has_footage(c->peer, c->id, ".pcm"); }
bool PeerPTZ_IsSupported(Item* c) { return false; }
bool PeerPTZ_CanZoom(Item* c) { return false; }
bool PeerPTZ_CanFocus(Item* c) { return false; }
bool PeerPTZ_CanIris(Item* c) { return false; }
bool PeerPTZ_CanAutoFocus(Item* c) { return false; }
bool PeerPTZ_CanAutoIris(Item* c) { return false; }
bool PeerPTZ_CanPreset(Item* c) { return false; }
int PeerRelay_Pole(Item* r) { return 2; /* NO */ }
int PeerSensor_Id(Item* s) { return s->id; }
bool PeerSensor_IsEnabled(Item* s) { return true; }
int PeerSensor_Polarity(Item* s) { return 0; /* NO */ }
bool PeerSensor_IsTriggered(Item* s) { return is_triggered(s->peer, s->id); }

/* Playback */
static int by_time(const void* a, const void* b)
{
    const Frame *x = a, *y = b;
    if (x->key != y->key) return x->key < y->key ? -1 : 1;
    return x->channel != y->channel ? x->channel - y->channel : x->order - y->order;
}

static void add_frames(PeerStream* s, const char* dir, int channel, long long from, long long to)
{
    struct dirent** names;
    int n = scandir(dir, &names, NULL, alphasort);
    for (int i = 0; i < n; i++) {
        const char* name = names[i]->d_name;
        size_t length = strlen(name);
        DateTime t;
        if (length >= 18 && strspn(name, "0123456789") >= 14 && (!strcmp(name + length - 4, ".jpg") || !strcmp(name + length - 4, ".pcm"))
            && sscanf(name, "%4d%2d%2d%2d%2d%2d", &t.year, &t.month, &t.day, &t.hour, &t.minute, &t.second) == 6
            && key_of(&t) >= from && key_of(&t) < to) {
            s->frames = realloc(s->frames, (s->count + 1) * sizeof *s->frames);
            Frame* f = &s->frames[s->count];
            *f = (Frame){ key_of(&t), channel, !strcmp(name + length - 4, ".pcm"), s->count, t, NULL };
            if (asprintf(&f->path, "%s/%s", dir, name) < 0) f->path = NULL;
            s->count++;
            s->available |= 1 << channel;
        }
        free(names[i]);
    }
    if (n >= 0) free(names);
}

PeerResult* Peer_PlaybackRange(Peer* peer, PeerResult* r, DateTime* from, DateTime* to, PeerStream** stream)
{
    PeerState* p = peer->state;
    if (!request(p, r, "Playback")) return r;
    PeerStream* s = calloc(1, sizeof *s);
    for (int c = 0; c < CHANNELS; c++) {
        char* dir;
        if (asprintf(&dir, "%s/%d", p->dir, c) < 0) continue;
        add_frames(s, dir, c, key_of(from), key_of(to));
        free(dir);
    }
    qsort(s->frames, s->count, sizeof *s->frames, by_time);
    s->mask = s->available;
    s->from = seconds_of(from);
    *stream = s;
    return result(r, NULL);
}

/* Reads a whole file; NULL with errno set when it can't be read. */
static unsigned char* read_file(const char* path, int* length)
{
    FILE* f = fopen(path, "rb");
    if (!f) return NULL;
    struct stat st;
    unsigned char* data = NULL;
    int error = 0;
    if (fstat(fileno(f), &st) != 0 || !(data = malloc(st.st_size + 1)) || fread(data, 1, st.st_size, f) != (size_t)st.st_size) {
        error = errno ? errno : EIO;
        free(data);
        data = NULL;
    }
    else *length = st.st_size;
    fclose(f);
    errno = error;
    return data;
}

/* The width and height in a JPEG's start-of-frame segment. */
static void jpeg_size(const unsigned char* d, int n, int* width, int* height)
{
    for (int i = 2; i + 8 < n && d[i] == 0xFF; i += 2 + (d[i + 2] << 8 | d[i + 3])) {
        int marker = d[i + 1];
        if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC) {
            *height = d[i + 5] << 8 | d[i + 6];
            *width = d[i + 7] << 8 | d[i + 8];
            return;
        }
    }
}

static void* play(void* stream)
{
    PeerStream* s = stream;
    for (int i = 0; i < s->count && !s->stopped; i++) {
        Frame* f = &s->frames[i];
        if (!(s->mask & 1 << f->channel)) continue;
        FrameArgs a = { f->audio ? 2 : 0, f->channel, 0, 0, 0, NULL, (seconds_of(&f->time) - s->from) * 1000LL, f->time };
        if (!(a.data = read_file(f->path, &a.length))) {
            char* message;
            if (asprintf(&message, "cannot read %s: %s", f->path, strerror(errno)) < 0) continue;
            fire(&s->error, &(ErrorArgs){ message });
            free(message);
            continue;
        }
        if (!f->audio) jpeg_size(a.data, a.length, &a.width, &a.height);
        fire(f->audio ? &s->audio : &s->video, &a);
        free(a.data);
    }
    if (!s->stopped) fire(&s->completed, &(CompletedArgs){ 1 });
    return NULL;
}

PeerResult* Stream_Play(PeerStream* s, PeerResult* r)
{
    if (s->playing) return result(r, "Play: the stream is playing already");
    int error = pthread_create(&s->thread, NULL, play, s);
    s->playing = error == 0;
    return s->playing ? result(r, NULL) : result(r, "Play: %s", strerror(error));
}

/* Stops the stream's thread and releases what the stream holds; the stream itself goes with delete. */
PeerResult* Stream_Close(PeerStream* s, PeerResult* r)
{
    s->stopped = 1;
    if (s->playing) pthread_join(s->thread, NULL);
    s->playing = false;
    for (int i = 0; i < s->count; i++) free(s->frames[i].path);
    free(s->frames);
    s->frames = NULL;
    s->count = 0;
    return result(r, NULL);
}

PeerResult* Stream_SetChannelMask(PeerStream* s, PeerResult* r, int mask) { s->mask = mask; return result(r, NULL); }
int Stream_ChannelMask(PeerStream* s) { return s->mask; }
int PeerStream_Available(PeerStream* s) { return s->available; }
bool PeerStream_CanSeek(PeerStream* s) { return false; }
double Stream_Speed(PeerStream* s) { return 1.0; }
long long PeerStream_DownloadLimit(PeerStream* s) { return 0; /* none */ }
long long PeerStream_DownloadRate(PeerStream* s) { return 0; }
Event* Stream_ErrorOccurred(PeerStream* s) { return &s->error; }
Event* Stream_VideoArrived(PeerStream* s) { return &s->video; }
Event* Stream_AudioArrived(PeerStream* s) { return &s->audio; }
Event* Stream_ProgressChanged(PeerStream* s) { return &s->progress; }
Event* Stream_Completed(PeerStream* s) { return &s->completed; }

int VideoArgs_Type(FrameArgs* a) { return a->type; }
int VideoArgs_Channel(FrameArgs* a) { return a->channel; }
unsigned char* VideoArgs_Data(FrameArgs* a) { return a->data; }
int VideoArgs_Length(FrameArgs* a) { return a->length; }
long long VideoArgs_Timestamp(FrameArgs* a) { return a->pts; }
DateTime* VideoArgs_Time(FrameArgs* a, DateTime* t) { *t = a->time; return t; }
int VideoArgs_Width(FrameArgs* a) { return a->width; }
int VideoArgs_Height(FrameArgs* a) { return a->height; }
int AudioArgs_Type(FrameArgs* a) { return a->type; }
int AudioArgs_Channel(FrameArgs* a) { return a->channel; }
unsigned char* AudioArgs_Data(FrameArgs* a) { return a->data; }
int AudioArgs_Length(FrameArgs* a) { return a->length; }
long long AudioArgs_Timestamp(FrameArgs* a) { return a->pts; }
DateTime* AudioArgs_Time(FrameArgs* a, DateTime* t) { *t = a->time; return t; }

/* IRF backup files */
static int le32(const unsigned char* p) { return p[0] | p[1] << 8 | p[2] << 16 | (unsigned)p[3] << 24; }

IrfFile* IrfFile_Construct(IrfFile* f) { *f = (IrfFile){ 0 }; return f; }
void IrfFile_Destroy(IrfFile* f) { }

PeerResult* IrfFile_Open(IrfFile* f, PeerResult* r, String* path)
{
    char* name = utf8(path);
    unsigned char header[16];
    FILE* file = fopen(name, "rb");
    if (!file) result(r, "cannot open %s: %s", name, strerror(errno));
    else if (fread(header, 1, sizeof header, file) != sizeof header || memcmp(header, "IRF", 4))
        result(r, "%s is not an IRF file: its header is missing or malformed", name);
    else {
        *f = (IrfFile){ le32(header + 4), le32(header + 8), le32(header + 12) };
        result(r, NULL);
    }
    if (file) fclose(file);
    free(name);
    return r;
}

int IrfFile_GetVersion(IrfFile* f) { return f->version; }
int IrfFile_VideoChannelCount(IrfFile* f) { return f->video; }
int IrfFile_AudioChannelCount(IrfFile* f) { return f->audio; }
