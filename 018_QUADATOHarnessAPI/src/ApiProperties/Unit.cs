using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties
{
    /// <summary>
    /// Définie une unité d'une valeur.
    /// </summary>
    public enum Unit
    {
        #region UnitClass Unspecified
        /// <summary>
        /// Default value no unit
        /// </summary>
        [global::QUADATO.Harness.API.ApiProperties.UnitSymbols("")]
        [global::QUADATO.Harness.API.ApiProperties.UnitClass(global::QUADATO.Harness.API.Common.Enums.ApiUnitClass.EMPTY)]
        None = 1,
        #endregion

        #region UnitClass 100
        /// <summary>
        /// Représente une unité de distance par temps en mètre par seconde au carré (m.s²) ( mètres, secondes).
        /// </summary>
        [UnitSymbols("m/sec2")]
        [UnitClass(ApiUnitClass.ACCELERATION)]
        MeterPerSquareSecond = 100,
        /// <summary>
        /// Représente une unité de distance par temps en milimètres par seconde au carré (mm.s²) (millimètres, secondes).
        /// </summary>
        [UnitSymbols("mm/sec2")]
        [UnitClass(ApiUnitClass.ACCELERATION)]
        MillimeterPerSquareSecond,
        /// <summary>
        /// Représente une unité de distance par temps en pied par seconde au carré (ft.s²) (pied, seconde).
        /// </summary>
        [UnitSymbols("ft/sec2")]
        [UnitClass(ApiUnitClass.ACCELERATION)]
        FootPerSquareSecond,
        /// <summary>
        /// Représente une unité de distance par temps en pouces par seconde au carré (in.s²) (pouces, secondes).
        /// </summary>
        [UnitSymbols("in/sec2")]
        [UnitClass(ApiUnitClass.ACCELERATION)]
        InchPerSquareSecond,
        #endregion

        #region UnitClass 200
        /// <summary>
        /// Représente une unité de radian.
        /// </summary>
        [UnitSymbols("rad")]
        [UnitClass(ApiUnitClass.ANGLE)]
        Radian = 200,
        /// <summary>
        /// Représente une unité de degré.
        /// </summary>
        [UnitSymbols("°", "deg")]
        [UnitClass(ApiUnitClass.ANGLE)]
        Degree,
        /// <summary>
        /// Représente une unité de gradians.
        /// </summary>
        [UnitSymbols("grad", "gr")]
        [UnitClass(ApiUnitClass.ANGLE)]
        Gradian,
        #endregion

        #region UnitClass 300
        /// <summary>
        /// Représente une unité de surface en m2.
        /// </summary>
        [UnitSymbols("m2")]
        [UnitClass(ApiUnitClass.AREA)]
        SquareMeter = 300,
        /// <summary>
        /// Représente une unité de surface en mm².
        /// </summary>
        [UnitSymbols("mm2")]
        [UnitClass(ApiUnitClass.AREA)]
        SquareMillimeter,
        /// <summary>
        /// Représente une unité de surface en ft².
        /// </summary>
        [UnitSymbols("ft2")]
        [UnitClass(ApiUnitClass.AREA)]
        SquareFoot,
        /// <summary>
        /// Représente une unité de surface en in².
        /// </summary>
        [UnitSymbols("in2")]
        [UnitClass(ApiUnitClass.AREA)]
        SquareInch,
        /// <summary>
        /// Représente une unité de surface en AWG.
        /// </summary>
        [UnitSymbols("AWG")]
        [UnitClass(ApiUnitClass.AREA)]
        Awg,
        #endregion

        #region UnitClass 400
        /// <summary>
        /// Représente une unité de capicité électrique en Farad (F).
        /// </summary>
        [UnitSymbols("F")]
        [UnitClass(ApiUnitClass.CAPACITY)]
        Farad = 400,
        /// <summary>
        /// Représente une unité de capicité électrique en millifarad (mF).
        /// </summary>
        [UnitSymbols("mF")]
        [UnitClass(ApiUnitClass.CAPACITY)]
        Millifarad,
        /// <summary>
        /// Représente une unité de capicité électrique en microfarad (uF).
        /// </summary>
        [UnitSymbols("uF")]
        [UnitClass(ApiUnitClass.CAPACITY)]
        Microfarad,
        /// <summary>
        /// Représente une unité de capicité électrique en nanofarad (nF).
        /// </summary>
        [UnitSymbols("nF")]
        [UnitClass(ApiUnitClass.CAPACITY)]
        Nanofarad,
        /// <summary>
        /// Représente une unité de capicité électrique en picofarad (pF).
        /// </summary>
        [UnitSymbols("pF")]
        [UnitClass(ApiUnitClass.CAPACITY)]
        Pikofarad,
        #endregion

        #region UnitClass 500
        /// <summary>
        /// Représente une unité de conductivité électrique en Siemens.
        /// </summary>
        [UnitSymbols("S")]
        [UnitClass(ApiUnitClass.CONDUCTIVITY)]
        Siemens = 500,
        #endregion

        #region UnitClass 600
        /// <summary>
        /// Représente l'unité monétaire Europe (€).
        /// <para>Normalisée sous le code ISO 4217 EUR, le code ISO 4217 numérique est 978 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("€", "E", "EUR")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        Euro = 601,
        /// <summary>
        /// Représente l'unité monétaire des États - Unis ($).
        /// <para>Normalisée sous le code ISO 4217 USD, le code ISO 4217 numérique est 840 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("$", "USD")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        Dollar,
        /// <summary>
        /// Représente l'unité monétaire Grande-Bretagne et Irlande du Nord (£).
        /// <para>Normalisée sous le code ISO 4217 GBP, le code ISO 4217 numérique est 826 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("£", "GBP")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        BritishPound,
        /// <summary>
        /// Représente l'unité monétaire Japon (¥).
        /// <para>Normalisée sous le code ISO 4217 JPY, le code ISO 4217 numérique est 392 et Sa décimale est la 0 .</para>
        /// </summary>
        [UnitSymbols("¥", "JPY")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        JapaneseYen,
        /// <summary>
        /// Représente l'unité monétaire Couronne tchèque (CZK).
        /// <para>Normalisée sous le code ISO 4217 CZK, le code ISO 4217 numérique est 203 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("CZK")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        CzechCrown,
        /// <summary>
        /// Représente l'unité monétaire Réal (R$).
        /// <para>Normalisée sous le code ISO 4217 BRL, le code ISO 4217 numérique est 986 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("BRL")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        BrazilReal,
        /// <summary>
        /// Représente l'unité monétaire
        ///  Les dollars (HK$).
        /// <para>Normalisée sous le code ISO 4217 HKD, le code ISO 4217 numérique est 344 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("HKD")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        HongKongDollar,
        /// <summary>
        /// Représente l'unité monétaire Forint (Ft).
        /// <para>Normalisée sous le code ISO 4217 HUF, le code ISO 4217 numérique est 348 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("HUF")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        HungarianForint,
        /// <summary>
        /// Représente l'unité monétaire Yuan (CN¥).
        /// <para>Normalisée sous le code ISO 4217 CNY, le code ISO 4217 numérique est 156 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("CNY")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        ChineseYuan,
        /// <summary>
        /// Représente l'unité monétaire roupie indienne (₹).
        /// <para>Normalisée sous le code ISO 4217 INR, le code ISO 4217 numérique est 356 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("INR")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        IndianRupee,
        /// <summary>
        /// Représente l'unité monétaire nouveau shekel israélien (₪).
        /// <para>Normalisée sous le code ISO 4217 ILS, le code ISO 4217 numérique est 376 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("ILS")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        IsraelShekel,
        /// <summary>
        /// Représente l'unité monétaire Zloty (zł).
        /// <para>Normalisée sous le code ISO 4217 PLN, le code ISO 4217 numérique est 985 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("PLN")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        PolishZloty,
        /// <summary>
        /// Représente l'unité monétaire Rouble (₽).
        /// <para>Normalisée sous le code ISO 4217 RUB, le code ISO 4217 numérique est 643 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("RUB")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        RussianRuble,
        /// <summary>
        /// Représente l'unité monétaire Couronne slovaque (SKK).
        /// <para>Normalisée sous le code ISO 4217 SKK, le code ISO 4217 numérique est 703 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("SKK")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        [System.Obsolete]
        SlovakCrown,
        /// <summary>
        /// Représente l'unité monétaire Rand (R).
        /// <para>Normalisée sous le code ISO 4217 ZAR, le code ISO 4217 numérique est 710 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("ZAR")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        SouthAfricaRand,
        /// <summary>
        /// Représente l'unité monétaire Couronne suédoise SEK (kr).
        /// <para>Normalisée sous le code ISO 4217 SEK, le code ISO 4217 numérique est 752 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("SEK")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        SwedishKrona,
        /// <summary>
        /// Représente l'unité monétaire Franc suisse (CHF).
        /// <para>Normalisée sous le code ISO 4217 CHF, le code ISO 4217 numérique est 756 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("CHF")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        SwissFranc,
        /// <summary>
        /// Représente l'unité monétaire Won (₩).
        /// <para>Normalisée sous le code ISO 4217 KRW, le code ISO 4217 numérique est 410 et Sa décimale est la 0 .</para>
        /// </summary>
        [UnitSymbols("₩", "KRW")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        KoreanWon,
        /// <summary>
        /// Représente l'unité monétaire Livre turque (₺).
        /// <para>Normalisée sous le code ISO 4217 TRY, le code ISO 4217 numérique est 949 et Sa décimale est la 2 .</para>
        /// </summary>
        [UnitSymbols("₺", "TRY")]
        [UnitClass(ApiUnitClass.CURRENCY)]
        TurkeyLira,
        #endregion

        #region UnitClass 700
        /// <summary>
        /// Représente une unité de courant électrique en Ampere.
        /// </summary>
        [UnitSymbols("A")]
        [UnitClass(ApiUnitClass.CURRENT)]
        Amper = 700,
        /// <summary>
        /// Représente une unité de courant électrique en milliampere.
        /// </summary>
        [UnitSymbols("mA")]
        [UnitClass(ApiUnitClass.CURRENT)]
        Milliamper,
        /// <summary>
        /// Représente une unité de courant électrique en kiloampere
        /// </summary>
        [UnitSymbols("kA")]
        [UnitClass(ApiUnitClass.CURRENT)]
        Kiloamper,
        #endregion

        #region UnitClass 800
        /// <summary>
        /// Représente une unité masse par volume en Kilogramme par mètre cube (kg/m3).
        /// </summary>
        [UnitSymbols("kg/m3")]
        [UnitClass(ApiUnitClass.DENSITY)]
        KilogramPerCubicMeter = 800,

        /// <summary>
        /// Représente une unité masse par volume en Gramme par centimètre cube (g/cm3).
        /// </summary>
        [UnitSymbols("g/cm3")]
        [UnitClass(ApiUnitClass.DENSITY)]
        GramPerCubicCentimeter,

        /// <summary>
        /// Représente une unité masse par volume en Livre par pouce cube (lb/in3)
        /// </summary>
        [UnitSymbols("lb/in3")]
        [UnitClass(ApiUnitClass.DENSITY)]
        PoundPerCubicInch,
        #endregion

        #region UnitClass 900
        /// <summary>
        /// Représente une unité de travail en Joule.
        /// </summary>
        [UnitSymbols("J")]
        [UnitClass(ApiUnitClass.WORK)]
        Joule = 900,

        /// <summary>
        /// Représente une unité de travail en Kilowatt heure.
        /// </summary>
        [UnitSymbols("kWh")]
        [UnitClass(ApiUnitClass.WORK)]
        KilowattHour,

        /// <summary>
        /// Représente une unité de travail en Calorie.
        /// </summary>
        [UnitSymbols("cal")]
        [UnitClass(ApiUnitClass.WORK)]
        Calorie,
        #endregion

        #region UnitClass 1000
        /// <summary>
        /// Représente une unité de flot en mètres cube par seconde (m3/s).
        /// </summary>
        [UnitSymbols("m3/sec")]
        [UnitClass(ApiUnitClass.FLOW)]
        CubicMeterPerSecond = 1000,
        /// <summary>
        /// Représente une unité de flot en millimètres cube par seconde (mm3/s).
        /// </summary>
        [UnitSymbols("mm3/sec")]
        [UnitClass(ApiUnitClass.FLOW)]
        CubicMillimeterPerSecond,
        /// <summary>
        /// Représente une unité de flot en pied cube par minute (ft3/min).
        /// </summary>
        [UnitSymbols("ft3/min")]
        [UnitClass(ApiUnitClass.FLOW)]
        CubicFootPerMinute,
        #endregion

        #region UnitClass 1100
        /// <summary>
        /// Représente une unité de force en newton (N).
        /// </summary>
        [UnitSymbols("N")]
        [UnitClass(ApiUnitClass.FORCE)]
        Newton = 1100,
        /// <summary>
        /// Représente une unité de force en kilonewton (kN).
        /// </summary>
        [UnitSymbols("kN")]
        [UnitClass(ApiUnitClass.FORCE)]
        Kilonewton,
        #endregion

        #region UnitClass 1200
        /// <summary>
        /// Représente une unité de moment d'inertie en kilogramme x mètre carré (kg.m²).
        /// </summary>
        [UnitSymbols("kg.m2")]
        [UnitClass(ApiUnitClass.INERTIA)]
        KilogramSquareMeter = 1200,
        /// <summary>
        /// Représente une unité de moment d'inertie en livre x pied carré (lb.ft²).
        /// </summary>
        [UnitSymbols("lb.ft2")]
        [UnitClass(ApiUnitClass.INERTIA)]
        PoundSquareFoot,
        #endregion

        #region UnitClass 1300
        /// <summary>
        /// Représente une unité de densité par longueur en kg/m.
        /// </summary>
        [UnitSymbols("kg/m")]
        [UnitClass(ApiUnitClass.LENGTH_DENSITY)]
        KilogramPerMeter = 1300,
        /// <summary>
        /// Représente une unité de densité par longueur en kg/km.
        /// </summary>
        [UnitSymbols("kg/km")]
        [UnitClass(ApiUnitClass.LENGTH_DENSITY)]
        KilogramPerKilometer,
        /// <summary>
        /// Représente une unité de densité par longueur en lb/ft.
        /// </summary>
        [UnitSymbols("lb/ft")]
        [UnitClass(ApiUnitClass.LENGTH_DENSITY)]
        PoundPerFoot,
        #endregion

        #region UnitClass 1400
        /// <summary>
        /// Représente une unité de longueur en mètre (m).
        /// </summary>
        [UnitSymbols("m")]
        [UnitClass(ApiUnitClass.LENGTH)]
        Meter = 1400,
        /// <summary>
        /// Représente une unité de longueur en centimètre (cm).
        /// </summary>
        [UnitSymbols("cm")]
        [UnitClass(ApiUnitClass.LENGTH)]
        Centimeter,
        /// <summary>
        /// Représente une unité de longueur en millimètre (mm).
        /// </summary>
        [UnitSymbols("mm")]
        [UnitClass(ApiUnitClass.LENGTH)]
        Millimeter,
        /// <summary>
        /// Représente une unité de longueur en kilomètre (km).
        /// </summary>
        [UnitSymbols("km")]
        [UnitClass(ApiUnitClass.LENGTH)]
        Kilometer,
        /// <summary>
        /// Représente une unité de longueur en pied (ft).
        /// </summary>
        [UnitSymbols("ft")]
        [UnitClass(ApiUnitClass.LENGTH)]
        Foot,
        /// <summary>
        /// Représente une unité de longueur en pouce (in).
        /// </summary>
        [UnitSymbols("\"")]
        [UnitClass(ApiUnitClass.LENGTH)]
        Inch,
        #endregion

        #region UnitClass 1500
        /// <summary>
        /// Représente une unité de masse en Kilogramme.
        /// </summary>
        [UnitSymbols("kg")]
        [UnitClass(ApiUnitClass.MASS)]
        Kilogram = 1500,
        /// <summary>
        /// Représente une unité de masse en Gramme.
        /// </summary>
        [UnitSymbols("g")]
        [UnitClass(ApiUnitClass.MASS)]
        Gram,
        /// <summary>
        /// Représente une unité de masse en tonne.
        /// </summary>
        [UnitSymbols("t")]
        [UnitClass(ApiUnitClass.MASS)]
        Tonne,
        /// <summary>
        /// Représente une unité de masse en Livre (lb).
        /// </summary>
        [UnitSymbols("lb")]
        [UnitClass(ApiUnitClass.MASS)]
        Pound,
        #endregion

        #region UnitClass 1600
        /// <summary>
        /// Représente l'unité de puissance de Watt.
        /// </summary>
        [UnitSymbols("W")]
        [UnitClass(ApiUnitClass.POWER)]
        Watt = 1600,
        /// <summary>
        /// Représente l'unité de puissance de Milliwatt.
        /// </summary>
        [UnitSymbols("mW")]
        [UnitClass(ApiUnitClass.POWER)]
        Milliwatt,
        /// <summary>
        /// Représente l'unité de puissance de Kilowatt.
        /// </summary>
        [UnitSymbols("kW")]
        [UnitClass(ApiUnitClass.POWER)]
        Kilowatt,
        /// <summary>
        /// Représente l'unité de puissance de Megawatt.
        /// </summary>
        [UnitSymbols("MW")]
        [UnitClass(ApiUnitClass.POWER)]
        Megawatt,
        /// <summary>
        /// Représente l'unité de puissance de Gigawatt.
        /// </summary>
        [UnitSymbols("GW")]
        [UnitClass(ApiUnitClass.POWER)]
        Gigawatt,
        /// <summary>
        /// Représente l'unité puissance de Cheval-vapeur (hp).
        /// </summary>
        [UnitSymbols("hp")]
        [UnitClass(ApiUnitClass.POWER)]
        HorsePower,
        #endregion

        #region UnitClass 1700
        /// <summary>
        /// Représente un pourcentage (%).
        /// </summary>
        [UnitSymbols("%")]
        [UnitClass(ApiUnitClass.PERCENT)]
        Percent = 1700,
        #endregion

        #region UnitClass 1800
        /// <summary>
        /// Représente une unité de pression en Pascal (Pa).
        /// </summary>
        [UnitSymbols("Pa")]
        [UnitClass(ApiUnitClass.PRESSURE)]
        Pascal = 1800,
        /// <summary>
        /// Représente une unité de pression en Kilopascal (kPa).
        /// </summary>
        [UnitSymbols("kPa")]
        [UnitClass(ApiUnitClass.PRESSURE)]
        Kilopascal,
        /// <summary>
        /// Représente une unité de pression en Mégapascal (MPa).
        /// </summary>
        [UnitSymbols("MPa")]
        [UnitClass(ApiUnitClass.PRESSURE)]
        Megapascal,
        /// <summary>
        /// Représente une unité de pression en kilogramme par mètre carré (kg/m2).
        /// </summary>
        [UnitSymbols("kg/m2")]
        [UnitClass(ApiUnitClass.PRESSURE)]
        KilogramPerSquareMeter,
        /// <summary>
        /// Représente une unité de pression en Livre par pied carré (lb/ft2).
        /// </summary>
        [UnitSymbols("lb/ft2")]
        [UnitClass(ApiUnitClass.PRESSURE)]
        PoundPerSquareFoot,
        /// <summary>
        /// Représente une unité de pression en Bar.
        /// </summary>
        [UnitSymbols("bar")]
        [UnitClass(ApiUnitClass.PRESSURE)]
        Bar,
        /// <summary>
        /// Représente une unité de pression en Atmosphère (atm).
        /// </summary>
        [UnitSymbols("atm")]
        [UnitClass(ApiUnitClass.PRESSURE)]
        Atmosphere,
        /// <summary>
        /// Représente une unité de pression en Livre par pouce carré (psi).
        /// </summary>
        [UnitSymbols("psi")]
        [UnitClass(ApiUnitClass.PRESSURE)]
        Psi,
        #endregion

        #region UnitClass 1900
        /// <summary>
        /// Représente une unité d'ohm (Ohm).
        /// </summary>
        [UnitSymbols("Ohm")]
        [UnitClass(ApiUnitClass.RESISTANCE)]
        Ohm = 1900,
        /// <summary>
        /// Représente une unité de millohm (mOhm).
        /// </summary>
        [UnitSymbols("mOhm")]
        [UnitClass(ApiUnitClass.RESISTANCE)]
        MilliOhm,
        /// <summary>
        /// Représente une unité de kiloohm (kOhm).
        /// </summary>
        [UnitSymbols("kOhm")]
        [UnitClass(ApiUnitClass.RESISTANCE)]
        KiloOhm,
        /// <summary>
        /// Représente une unité de megaohm (MOhm).
        /// </summary>
        [UnitSymbols("MOhm")]
        [UnitClass(ApiUnitClass.RESISTANCE)]
        MegaOhm,
        /// <summary>
        /// Représente une unité de gigaohm (GOhm).
        /// </summary>
        [UnitSymbols("GOhm")]
        [UnitClass(ApiUnitClass.RESISTANCE)]
        GigaOhm,
        #endregion

        #region UnitClass 2000
        /// <summary>
        /// Représente une unité d'Ohm par mètre (Ohm/m).
        /// </summary>
        [UnitSymbols("Ohm/m")]
        [UnitClass(ApiUnitClass.RESISTIVITY)]
        OhmPerMeter = 2000,
        /// <summary>
        /// Représente une unité d'Ohm par kilomètre (Ohm/km).
        /// </summary>
        [UnitSymbols("Ohm/km")]
        [UnitClass(ApiUnitClass.RESISTIVITY)]
        OhmPerKilometer,
        #endregion

        #region UnitClass 2100
        /// <summary>
        /// Représente une unité de température en Kelvin.
        /// </summary>
        [UnitSymbols("K")]
        [UnitClass(ApiUnitClass.TEMPERATURE)]
        Kelvin = 2100,
        /// <summary>
        /// Représente une unité de température en Celsius (°C).
        /// </summary>
        [UnitSymbols("°C", "C")]
        [UnitClass(ApiUnitClass.TEMPERATURE)]
        Celsius,
        /// <summary>
        /// Représente une unité de température en Fahrenheit (°F).
        /// </summary>
        [UnitSymbols("°F", "F")]
        [UnitClass(ApiUnitClass.TEMPERATURE)]
        Fahrenheit,
        #endregion

        #region UnitClass 2200
        /// <summary>
        /// Représente une unité de temps en secondes (s,sec).
        /// </summary>
        [UnitSymbols("s", "sec")]
        [UnitClass(ApiUnitClass.TIME)]
        Second = 2200,
        /// <summary>
        /// Représente une unité de temps en millisecondes (ms).
        /// </summary>
        [UnitSymbols("ms")]
        [UnitClass(ApiUnitClass.TIME)]
        Millisecond,
        /// <summary>
        /// Représente une unité de temps en minutes (min,m).
        /// </summary>
        [UnitSymbols("min", "m")]
        [UnitClass(ApiUnitClass.TIME)]
        Minute,
        /// <summary>
        /// Représente une unité de temps en heures (h).
        /// </summary>
        [UnitSymbols("h")]
        [UnitClass(ApiUnitClass.TIME)]
        Hour,
        /// <summary>
        /// Représente une unité de temps en jours (d).
        /// </summary>
        [UnitSymbols("d")]
        [UnitClass(ApiUnitClass.TIME)]
        Day,
        /// <summary>
        /// Représente une unité de temps en semaines (w).
        /// </summary>
        [UnitSymbols("w")]
        [UnitClass(ApiUnitClass.TIME)]
        Week,
        #endregion

        #region UnitClass 2300
        /// <summary>
        /// Représente une unité de moment en newton.mètre (N.m).
        /// </summary>
        [UnitSymbols("N.m")]
        [UnitClass(ApiUnitClass.MOMENT)]
        NewtonMeter = 2300,
        /// <summary>
        /// Représente une unité de moment en livre.pied (lb.ft).
        /// </summary>
        [UnitSymbols("lb.ft")]
        [UnitClass(ApiUnitClass.MOMENT)]
        PoundFoot,
        #endregion

        #region UnitClass 2400
        /// <summary>
        /// Représente une unité de vélocité en m/sec ( mètres, secondes).
        /// </summary>
        [UnitSymbols("m/s")]
        [UnitClass(ApiUnitClass.VELOCITY)]
        MeterPerSecond = 2400,
        /// <summary>
        /// Représente une unité de vélocité en km/h ( kilomètres, heures).
        /// </summary>
        [UnitSymbols("km/h")]
        [UnitClass(ApiUnitClass.VELOCITY)]
        KilometerPerHour,
        /// <summary>
        /// Représente une unité de vélocité en ft/sec ( pieds, secondes).
        /// </summary>
        [UnitSymbols("ft/sec")]
        [UnitClass(ApiUnitClass.VELOCITY)]
        FootPerSecond,
        /// <summary>
        /// Représente une unité de vélocité en mile/h ( milles, heures).
        /// </summary>
        [UnitSymbols("mile/h")]
        [UnitClass(ApiUnitClass.VELOCITY)]
        MilePerHour,
        #endregion

        #region UnitClass 2500
        /// <summary>
        /// Représente une unité de viscosité en Pascal.seconde (Pa.sec).
        /// </summary>
        [UnitSymbols("Pa.sec")]
        [UnitClass(ApiUnitClass.VISCOSITY)]
        PascalSecond = 2500,
        #endregion

        #region UnitClass 2600
        /// <summary>
        /// Représente une unité de voltage en Volt (V).
        /// </summary>
        [UnitSymbols("V")]
        [UnitClass(ApiUnitClass.VOLTAGE)]
        Volt = 2600,
        /// <summary>
        /// Représente une unité de voltage en millivolt (mV).
        /// </summary>
        [UnitSymbols("mV")]
        [UnitClass(ApiUnitClass.VOLTAGE)]
        Millivolt,
        /// <summary>
        /// Représente une unité de voltage en microvolt (uV).
        /// </summary>
        [UnitSymbols("uV")]
        [UnitClass(ApiUnitClass.VOLTAGE)]
        Microvolt,
        /// <summary>
        /// Représente une unité de voltage en kilovolt (kV).
        /// </summary>
        [UnitSymbols("kV")]
        [UnitClass(ApiUnitClass.VOLTAGE)]
        Kilovolt,
        #endregion

        #region UnitClass 2700
        /// <summary>
        /// Représente une unité de volume en mètre cube (m3).
        /// </summary>
        [UnitSymbols("m3")]
        [UnitClass(ApiUnitClass.VOLUME)]
        CubicMeter = 2700,
        /// <summary>
        /// Représente une unité de volume en millimètre cube (mm3).
        /// </summary>
        [UnitSymbols("mm3")]
        [UnitClass(ApiUnitClass.VOLUME)]
        CubicMillimeter,
        /// <summary>
        /// Représente une unité de volume en litre (l).
        /// </summary>
        [UnitSymbols("l")]
        [UnitClass(ApiUnitClass.VOLUME)]
        Liter,
        /// <summary>
        /// Représente une unité de volume en pied cube (ft3).
        /// </summary>
        [UnitSymbols("ft3")]
        [UnitClass(ApiUnitClass.VOLUME)]
        CubicFoot,
        /// <summary>
        /// Représente une unité de volume en pouce cube (in3).
        /// </summary>
        [UnitSymbols("in3")]
        [UnitClass(ApiUnitClass.VOLUME)]
        CubicInch,
        #endregion

        #region UnitClass 2800
        /// <summary>
        /// Représente le symbol non définie (x).
        /// </summary>
        [UnitSymbols("x", "")]
        [UnitClass(ApiUnitClass.EMPTY)]
        X = 2800,
        #endregion
    }
}
