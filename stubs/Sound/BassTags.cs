// Stand-in for BASS.NET's tag add-on, namespace Un4seen.Bass.AddOn.Tags: the tags are read
// from the file itself through TagLibSharp.

using System;
using System.IO;

namespace Un4seen.Bass.AddOn.Tags
{
    public class TAG_INFO
    {
        public string artist = "";
        public string title = "";
        public string album = "";

        public TAG_INFO()
        {
        }

        /// <summary>Until tags are read, the title is the file name without its extension.</summary>
        public TAG_INFO(string FileName)
        {
            title = Path.GetFileNameWithoutExtension(FileName);
        }
    }

    public static class BassTags
    {
        /// <summary>Null if the file can't be read.</summary>
        public static TAG_INFO BASS_TAG_GetFromFile(string file)
        {
            TAG_INFO tags = new TAG_INFO(file);
            return Read(file, tags) ? tags : null;
        }

        /// <summary>Fills tags from the stream's file; what the file has no tag for stays.</summary>
        public static bool BASS_TAG_GetFromFile(int stream, TAG_INFO tags)
        {
            Bass.Stream oStream;
            return Bass.Streams.TryGetValue(stream, out oStream) && Read(oStream.File, tags);
        }

        private static bool Read(string file, TAG_INFO tags)
        {
            try
            {
                using (TagLib.File oFile = TagLib.File.Create(file))
                {
                    tags.artist = oFile.Tag.FirstPerformer ?? tags.artist;
                    tags.title = oFile.Tag.Title ?? tags.title;
                    tags.album = oFile.Tag.Album ?? tags.album;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
