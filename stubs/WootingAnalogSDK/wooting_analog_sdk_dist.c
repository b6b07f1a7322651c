/* Plain stand-in for the analog keyboard and its SDK: one keyboard, whose keys are pressed through
   wooting_analog_set_depth, standing for the person at the keyboard. */
enum { Ok = 1, UnInitialized = -2000, InvalidArgument = -1996 };

static int initialised;
static int keycode_mode;
static float depths[65536];

int wooting_analog_initialise(void) { initialised = 1; return 1; }

int wooting_analog_uninitialise(void) { initialised = 0; return Ok; }

int wooting_analog_set_keycode_mode(int mode)
{
    if (!initialised) return UnInitialized;
    if (mode < 0 || mode > 3) return InvalidArgument;
    keycode_mode = mode;
    return Ok;
}

float wooting_analog_read_analog(unsigned short code)
{
    return initialised ? depths[code] : UnInitialized;
}

void wooting_analog_set_depth(unsigned short code, float depth) { depths[code] = depth; }
