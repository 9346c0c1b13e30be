// Stand-ins for the BASS.NET add-on namespaces FormMain imports (Ogg, Enc, Flac, Aac, Mix). It
// calls none of them, so each holds one empty type only for its namespace to exist.

namespace Un4seen.Bass.AddOn.Ogg
{
    public static class BassOgg
    {
    }
}

namespace Un4seen.Bass.AddOn.Enc
{
    public static class BassEnc
    {
    }
}

namespace Un4seen.Bass.AddOn.Flac
{
    public static class BassFlac
    {
    }
}

namespace Un4seen.Bass.AddOn.Aac
{
    public static class BassAac
    {
    }
}

namespace Un4seen.Bass.AddOn.Mix
{
    public static class BassMix
    {
    }
}
