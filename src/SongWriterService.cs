/*
 * Assembles a song prompt from SongParms and sends it through GetCompletion. Fixed clauses give
 * the song type, verse count, key and mood. Theme and artist clauses are added only when given,
 * and a request for chords always closes the prompt.
 */
using System.Threading.Tasks;

namespace FunWithChatGpt
{
    class SongWriterService : ChatGpt3Service
    {
        /// <summary>
        /// Indexed by Note, in the order of its members.
        /// </summary>
        private static readonly string[] NoteNames = { "C", "C#", "D", "Eb", "E", "F", "F#", "G", "G#", "A", "Bb", "B" };

        public SongWriterService(string? apiKey) : base(apiKey)
        {
        }

        public Task<ChatGpt3ServiceResponse> WriteSong(SongParms parms)
        {
            // Only exactly 1 takes the singular; 0 gives "0 verses", and a negative count is
            // written as it stands.
            var verses = parms.NumberOfVerses == 1 ? "1 verse" : $"{parms.NumberOfVerses} verses";
            // The cast indexes NoteNames directly, so a Note value outside 0 to 11 throws
            // IndexOutOfRangeException.
            var key = $"{NoteNames[(int)parms.Key.Note]} {GetChordType(parms.Key.Type)}";
            // With the defaults (Generic, Happy, Maj, 3 verses) this reads "Write a song with 3
            // verses in the key of" the note name plus "major. The mood is happy."
            var prompt = $"Write a {GetSongType(parms.SongType)} with {verses} in the key of {key}. The mood is {parms.Mood.ToString().ToLower()}.";
            // Theme and artist are typed, and go in only where something was typed.
            if (!string.IsNullOrWhiteSpace(parms.Theme)) { prompt += $" The theme is {parms.Theme.Trim()}."; }
            if (!string.IsNullOrWhiteSpace(parms.Artist)) { prompt += $" Write it in the style of {parms.Artist.Trim()}."; }
            // The chord request comes after any theme or artist clause.
            return GetCompletion(prompt + " Put the chords over the lyrics.");
        }

        private static string GetSongType(SongType songType)
        {
            switch (songType)
            {
                case SongType.Ballad: return "ballad";
                case SongType.PowerRockBallad: return "power rock ballad";
                case SongType.CountrySong: return "country song";
                case SongType.Blues: return "blues song";
                case SongType.LoveSong: return "love song";
                // SongType.Generic, the default, is not listed, so it and any other unlisted value
                // become the plain word "song".
                default: return "song";
            }
        }

        private static string GetChordType(ChordType chordType)
        {
            switch (chordType)
            {
                case ChordType.Min: return "minor";
                case ChordType.Seventh: return "7th";
                case ChordType.Maj7: return "major 7th";
                case ChordType.Min7: return "minor 7th";
                // ChordType.Maj, the default, and any unlisted value are worded as "major".
                default: return "major";
            }
        }
    }
}
