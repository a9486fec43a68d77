/*
 * Mutable models holding the inputs of each prompt, with defaults set anew for every instance.
 * Nothing here checks ranges or how fields relate, such as a start after an end or a zero count.
 * Each service reads one of these and turns its fields into prompt text.
 */
using System;
using System.Collections.Generic;

namespace FunWithChatGpt
{
    /// <summary>
    /// The models that the screens read and write; their defaults make each first screen valid.
    /// </summary>
    class ExplainerParms
    {
        public string Topic { get; set; } = string.Empty;
        public Audience Audience { get; set; } = Audience.EightYearOld;
    }

    class LetterParms
    {
        public string Summary { get; set; } = string.Empty;
        public LetterStyle Style { get; set; } = LetterStyle.Casual;
    }

    class SongParms
    {
        public SongType SongType { get; set; } = SongType.Generic;
        public SongMood Mood { get; set; } = SongMood.Happy;
        public string Theme { get; set; } = string.Empty;
        public string Artist { get; set; } = string.Empty;
        /// <summary>
        /// A new SongKey per SongParms, so two songs never share and change one key object.
        /// </summary>
        public SongKey Key { get; set; } = new SongKey();
        /// <summary>
        /// With this default the song prompt reads "3 verses".
        /// </summary>
        public int NumberOfVerses { get; set; } = 3;
    }

    class SongKey
    {
        public Note Note { get; set; } = Note.C;
        public ChordType Type { get; set; } = ChordType.Maj;
    }

    class TripParms
    {
        /// <summary>
        /// A fresh list per instance, so trips never share locations.
        /// </summary>
        public List<string> Locations { get; set; } = new List<string>();
        // Tomorrow is the date pickers' earliest date.
        public DateTime Start { get; set; } = DateTime.Today.AddDays(1);
        /// <summary>
        /// Three days after Start's default. Both come from DateTime.Today when the object is
        /// built, so an object kept past midnight keeps the earlier dates.
        /// </summary>
        public DateTime End { get; set; } = DateTime.Today.AddDays(4);
        public TripIntensity Intensity { get; set; } = TripIntensity.Normal;
        public int NumberOfAdultTravellers { get; set; } = 1;
        /// <summary>
        /// At zero the trip prompt says "no children".
        /// </summary>
        public int NumberOfChildren { get; set; } = 0;
    }
}
