namespace DorriBex.Common.ZIULib.Enumerations
{
    /// <summary>
    /// The weather icon, no partly code as they have the same icon
    /// </summary>
    public enum WeatherForecastIconEnum
    {
        /// <summary>
        /// There is no zero member, so a default value matches no icon; 5 and 7 are also skipped.
        /// </summary>
        Sunny = 1,
        Clear = 2,
        CloudyPartly = 3, // day or late
        Cloudy = 4,
        Hazy = 6,
        LightRain = 8,
        Windy = 9,
        Fog = 10,
        Shower = 11,
        Rain = 12,
        Dusty = 13,
        Frost = 14,
        Snow = 15,
        Storm = 16,
        ShowerLight = 17,
        ShowerHeavy = 18,
        Cyclone = 19
    }
}
