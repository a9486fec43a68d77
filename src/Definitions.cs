/*
 * Declares the enums for the options users pick and the services receive. Member order matters:
 * positions double as spinner row indices, so reordering members changes what each row selects.
 */
namespace FunWithChatGpt
{
    internal enum Audience
    {
        EightYearOld,
        HighSchoolGraduate,
        Adult
    }

    public enum LetterStyle
    {
        Humorous,
        Casual,
        Formal
    }

    public enum SongType
    {
        Generic,
        Ballad,
        PowerRockBallad,
        CountrySong,
        Blues,
        LoveSong
    }

    public enum SongMood
    {
        Happy,
        Sad,
        Playful,
        Romantic,
        Hopeful,
        Forlorn,
        Silly,
        Angry
    }

    public enum Artist
    {
        Unspecified,
        JamesTaylor,
        Sting,
        EltonJohn,
        Eagles,
        DoobieBrothers,
        MarkKnopfler,
        SteelyDan,
        PaulSimon,
        EricClapton
    }

    public enum Note
    {
        C,
        CSharp,
        D,
        Eb,
        E,
        F,
        FSharp,
        G,
        GSharp,
        A,
        Bb,
        B
    }

    public enum ChordType
    {
        Maj,
        Min,
        Seventh,
        Maj7,
        Min7
    }

    /// <summary>
    /// Normal comes first, so a default TripIntensity is Normal, the same fallback UpdateModel
    /// uses.
    /// </summary>
    public enum TripIntensity
    {
        Normal,
        Leisurely,
        Active
    }
}
