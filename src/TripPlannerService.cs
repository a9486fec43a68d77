/*
 * Turns TripParms into one English itinerary prompt and sends it through GetCompletion. The prompt
 * names the locations, the start and end dates, the traveller counts and the pace.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace FunWithChatGpt
{
    class TripPlannerService : ChatGpt3Service
    {
        public TripPlannerService(string? apiKey) : base(apiKey)
        {
        }

        public Task<ChatGpt3ServiceResponse> GetItinerary(TripParms parms)
        {
            var adults = parms.NumberOfAdultTravellers == 1 ? "1 adult" : $"{parms.NumberOfAdultTravellers} adults";
            // Zero and one get their own wording; 2 gives "2 children".
            var children = parms.NumberOfChildren == 0 ? "no children" : parms.NumberOfChildren == 1 ? "1 child" : $"{parms.NumberOfChildren} children";
            // Locations are joined with a comma and a space, so an empty list leaves the
            // destination blank. The two dates are not checked against each other.
            return GetCompletion($"Write a day-by-day itinerary for a trip to {string.Join(", ", parms.Locations)}, " +
                $"from {FormatDate(parms.Start)} to {FormatDate(parms.End)}, for {adults} and {children}. " +
                $"The pace should be {GetPace(parms.Intensity)}.");
        }

        /// <summary>
        /// Written out in English whatever the phone's language, as the prompt is English.
        /// </summary>
        private static string FormatDate(DateTime date)
        {
            // The date gives the full weekday, the full month name, the day without a leading zero
            // and a four-digit year, in that order.
            return date.ToString("dddd, MMMM d, yyyy", CultureInfo.InvariantCulture);
        }

        private static string GetPace(TripIntensity intensity)
        {
            switch (intensity)
            {
                case TripIntensity.Leisurely: return "leisurely";
                case TripIntensity.Active: return "active";
                // TripIntensity.Normal, the default, and any unlisted value read as "moderate".
                default: return "moderate";
            }
        }
    }
}
