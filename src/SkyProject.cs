/*
 * Runs a sky dome's day cycle, seasons and rain from one MonoBehaviour. Awake reads the sun tints,
 * applies the fog settings and sets the starting clock, date and temperature from the chosen phase
 * and season. It also builds a black-backed camera that draws only the sky layer behind the main
 * camera. Each fixed step runs Fades, a fresh SplashUpdate, Calendar, the sun and moon arcs,
 * SkyPhases, MeshColors and SeasonsGame in that order, and they share the private phase flags and
 * lerp factors. SkyPhases writes the static topColor and bottomColor that MeshColors paints onto
 * the dome's vertices, and the season flags set by SeasonsGame steer its rain and temperature
 * choices.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Main stores whichever SkyProject FindObjectOfType returns in the static instance, and the sky
/// colors, rain flags and billboard camera are static too, so every SkyProject in a scene reads and
/// writes the same values.
/// </summary>
[Serializable]
public class SkyProject : MonoBehaviour
{
    /// <summary>
    /// Set by Main and cleared in OnApplicationQuit. It stays null until Main has run, and if Main
    /// finds no SkyProject it only logs a message.
    /// </summary>
    [NonSerialized]
    public static SkyProject instance;
    /// <summary>
    /// Lerp factor for the sky gradient colors. Like the other phase factors below, it grows by
    /// deltaTime divided by a blend time while under 1, and SkyPhases zeroes it at the end of every
    /// phase pass. Each step's factor is therefore one step's worth: a 0.02 s step with a 10 s
    /// blend gives 0.002.
    /// </summary>
    private float timeLerp;
    /// <summary>
    /// Fog color factor, advanced with FogSettings.ColorsFog.blendFog as its blend time.
    /// </summary>
    private float timeLerpFog;
    /// <summary>
    /// Sun light intensity factor, advanced with LightSettings.Intensities.blendTimeIntensity.
    /// </summary>
    private float timeLerpIntensity;
    /// <summary>
    /// Sun light color factor, advanced with LightSettings.LightColors.blendTimeColorLight.
    /// </summary>
    private float timeLerpSunColors;
    /// <summary>
    /// Cloud tint factor, advanced with CloudSettings.blendTimeClouds.
    /// </summary>
    private float timeLerpCloudsColors;
    /// <summary>
    /// Ambient light factor, advanced with LightSettings.LightAmbientColors.blendTimeAmbientColor.
    /// </summary>
    private float timeLerpAmbientLight;
    /// <summary>
    /// Factor for easing the sky and ambient toward light-rain colors, advanced with
    /// RainSettings.blendTimeLightRain. The rain branches use it in place of the phase factors
    /// while light rain is active.
    /// </summary>
    private float timeLerpLightRain;
    /// <summary>
    /// Heavy-rain counterpart of timeLerpLightRain, advanced with RainSettings.blendTimeHeavyRain.
    /// </summary>
    private float timeLerpHeavyRain;
    private float timeLerpRain;
    /// <summary>
    /// Factor for the sun sprite fades. Fades adds deltaTime and clears it on every call, and the
    /// sunrise block of SkyPhases adds deltaTime as well.
    /// </summary>
    private float timeLerpSun;
    private float timeLerpSunHorizon;
    /// <summary>
    /// Gradient colors for the two ends of the dome. SkyPhases eases them toward each phase's or
    /// rain's targets, and MeshColors writes them into the vertex colors on the same step. Being
    /// static, they are reachable from other code without an instance.
    /// </summary>
    [NonSerialized]
    public static Color topColor;
    [NonSerialized]
    public static Color bottomColor;
    /// <summary>
    /// Copy of the fog color that SkyProject last wrote. Each phase lerps from this copy rather
    /// than from RenderSettings.fogColor, so a fog color set elsewhere is replaced on the next
    /// step.
    /// </summary>
    [NonSerialized]
    public static Color fogColor;
    /// <summary>
    /// Tint targets for the sun sprite and its horizon glow in the night, twilight and day states.
    /// Awake rebuilds all six from the two materials' current _TintColor and changes only alpha, so
    /// the fades in Fades alter transparency while keeping the authored RGB.
    /// </summary>
    private Color sunNightColor;
    private Color sunHorizonNightColor;
    private Color sunTwilightColor;
    private Color sunHorizonTwilightColor;
    private Color sunDayColor;
    private Color sunHorizonDayColor;
    /// <summary>
    /// Created in Awake. LateUpdate copies the main camera's rotation to it every frame, while its
    /// position stays where Awake put it.
    /// </summary>
    private GameObject cameraOfSky;
    /// <summary>
    /// Splash opacity shared by all four season splashes. Lerping chooses the direction: true while
    /// a splash fades in, false while it fades out.
    /// </summary>
    private float alpha;
    private bool Lerping;
    /// <summary>
    /// Slerp parameter for the sun along the arc from the sunrise helper (0) to the sunset helper
    /// (1). Values past 1 leave the sun on the sunset helper. MoonTrajectory zeroes it at night,
    /// and Awake may start it part way.
    /// </summary>
    private float sunFrac;
    /// <summary>
    /// Slerp parameter for the moon on the same arc. SunTrajectory zeroes it while the sun is up.
    /// </summary>
    private float moonFrac;
    private float rainFade;
    /// <summary>
    /// Divisor applied to timeSpeed when advancing sunFrac; larger values move the sun more slowly
    /// for the same time speed. It starts at 33000, and SkyPhases changes it to 25000 or 52000 at
    /// lower speeds.
    /// </summary>
    private float divTime;
    private GameObject sunTex;
    private GameObject sunHorizonTex;
    /// <summary>
    /// Public switches that hold a category at its current value: while one is true, SkyPhases
    /// skips the phase lerp for that category. SkyPhases sets stopColors, stopSunColor and
    /// stopAmbient itself during rain and clears them when no rain is rolled. stopSunIntensity,
    /// stopFog and stopClouds are only read here.
    /// </summary>
    public bool stopColors;
    public bool stopSunColor;
    public bool stopSunIntensity;
    public bool stopAmbient;
    public bool stopFog;
    public bool stopClouds;
    /// <summary>
    /// Latches that let SeasonsGame apply a season once while the calendar sits on that season's
    /// start day. Reaching another season's start day clears the others, so each season can apply
    /// again a year later.
    /// </summary>
    private bool oneTimeSpring;
    private bool oneTimeSummer;
    private bool oneTimeAuttum;
    private bool oneTimeWinter;
    /// <summary>
    /// Latches that make the rain roll and the temperature roll happen only on the first step of a
    /// phase. Each phase block clears the other three.
    /// </summary>
    private bool oneTimeSunRise;
    private bool oneTimeDay;
    private bool oneTimeSunSet;
    private bool oneTimeNight;
    /// <summary>
    /// Which season is current for rain and temperature choices. Only SeasonsGame sets these, with
    /// at most one true at a time. All stay false until a season start date has been reached with
    /// seasons enabled.
    /// </summary>
    private bool SpringTimeCheck;
    private bool SummerTimeCheck;
    private bool AuttumTimeCheck;
    private bool WinterTimeCheck;
    /// <summary>
    /// Current phase of the day. When a phase's start time is reached, SkyPhases sets that phase's
    /// flag and clears the others, then keeps running the phase while its flag stays true. Fades
    /// and the arc methods read the same flags.
    /// </summary>
    private bool sunRise;
    private bool day;
    private bool sunSet;
    private bool night;
    /// <summary>
    /// Calendar lengths used by Calendar for carrying. Each unit rolls over once it reaches its
    /// count, so seconds run from 0 to under 60, minutes 0 to 59, hours 0 to 23, days 0 to 30 and
    /// months 0 to 12.
    /// </summary>
    private int yearInMonths;
    private int monthInDays;
    private int dayInHours;
    private int hourInMinutes;
    private int minuteInSeconds;
    /// <summary>
    /// Start times of the four phases: sunrise 7:45, day 8:30, sunset 20:45, night 21:30. SkyPhases
    /// starts a phase when the hour matches and the minutes have reached the given value. Awake
    /// uses the same values to set the starting clock.
    /// </summary>
    private int sunRiseHour;
    private int sunRiseMinutes;
    private int dayHour;
    private int dayMinutes;
    private int sunSetHour;
    private int sunSetMinutes;
    private int nightHour;
    private int nightMinutes;
    /// <summary>
    /// Static rain-type flags. Setting one clears the other. Once one is set, its branch in
    /// SkyPhases runs on later steps whenever rain is rolled for the current season, whatever
    /// randomType and the temperature are.
    /// </summary>
    [NonSerialized]
    public static bool rainlight;
    [NonSerialized]
    public static bool rainheavy;
    /// <summary>
    /// Set to the main camera at the end of Awake. It is static, so it can be read without an
    /// instance.
    /// </summary>
    [NonSerialized]
    public static Camera billboardCamera;
    /// <summary>
    /// Starting phase and season. Awake reads them once to set the clock, date, temperature and
    /// splash; after that the running phase lives in the private flags and the season in the
    /// TimeCheck flags.
    /// </summary>
    public phaseOfTheDay PhaseOfTheDay;
    public seasonsTime SeasonsTime;
    /// <summary>
    /// GeneralSettings supplies the main camera, the sky layer and the sunrise and sunset helper
    /// transforms. Awake and the arc methods use them without null checks, so the log messages from
    /// Helpers are the only notice when they are missing.
    /// </summary>
    public generalSettings GeneralSettings;
    public colorsDay ColorsOfTheDay;
    public lightSettings LightSettings;
    public fogSettings FogSettings;
    public cloudSettings CloudSettings;
    public seasons Seasons;
    public splashScreen SplashScreens;
    public temperature Temperature;
    public weather Weather;
    /// <summary>
    /// Running clock and calendar. Calendar advances it from seconds up to years, Awake seeds hour,
    /// minutes, days and month, and timeSpeed scales game time and is capped at 2000 in
    /// FixedUpdate.
    /// </summary>
    public timeGame ActualTimeGame;

    /// <summary>
    /// Defaults for a new component. After construction Unity replaces the serialized public
    /// fields, such as PhaseOfTheDay and SeasonsTime, with their Inspector values, and Awake
    /// replaces the six sun colors with values read from the materials.
    /// </summary>
    public SkyProject()
    {
        sunNightColor = new Color(0.2f, 0.3f, 0.4f, 0.5f);
        sunHorizonNightColor = new Color(0.2f, 0.3f, 0.4f, 0.5f);
        sunTwilightColor = new Color(0.2f, 0.3f, 0.4f, 0.5f);
        sunHorizonTwilightColor = new Color(0.2f, 0.3f, 0.4f, 0.5f);
        sunDayColor = new Color(0.2f, 0.3f, 0.4f, 0.5f);
        sunHorizonDayColor = new Color(0.2f, 0.3f, 0.4f, 0.5f);
        // Lerping starts true so that the first splash fades in before it fades out.
        Lerping = true;
        // Starting divisor for the sun arc. It is used until SkyPhases picks another value from
        // the time speed.
        divTime = 33000f;
        // With 13 months of 31 days and 24-hour days, a game year is 403 days long.
        yearInMonths = 13;
        monthInDays = 31;
        dayInHours = 24;
        hourInMinutes = 60;
        minuteInSeconds = 60;
        sunRiseHour = 7;
        sunRiseMinutes = 45;
        dayHour = 8;
        dayMinutes = 30;
        sunSetHour = 20;
        sunSetMinutes = 45;
        nightHour = 21;
        nightMinutes = 30;
        // A new component starts at sunrise in spring unless the Inspector says otherwise.
        PhaseOfTheDay = phaseOfTheDay.Sunrise;
        SeasonsTime = seasonsTime.Spring;
    }

    /// <summary>
    /// Looks up a SkyProject in the loaded scenes and stores it in the static instance. If none is
    /// found it only logs, and instance stays null for any reader.
    /// </summary>
    public virtual void Main()
    {
        // FindObjectOfType returns a single active SkyProject, so when there are several in a
        // scene this code does not choose which one becomes instance.
        instance = (SkyProject)UnityEngine.Object.FindObjectOfType(typeof(SkyProject));
        if (instance == null)
        {
            Debug.Log("Couldn't locate SkyProject in the scene.");
        }
    }

    /// <summary>
    /// One-time setup. Helpers only logs missing references, so if the Sun or SunHorizon object is
    /// missing at its fixed hierarchy path, the first GetComponent below still throws a
    /// NullReferenceException.
    /// </summary>
    public virtual void Awake()
    {
        this.Helpers();
        // Both sprites are found by absolute path, so the SkySphere hierarchy must keep these
        // object names and this nesting.
        this.sunTex = GameObject.Find("/SkySphere/Sun & Moon/SunLight/Sun");
        this.sunHorizonTex = GameObject.Find("/SkySphere/Sun & Moon/SunLight/Sun/SunHorizon");
        // The night tint keeps the sun sprite's RGB with alpha 0, so fading to it makes the sprite
        // fully transparent.
        this.sunNightColor = new Color(this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor").r, this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor").g, this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor").b, 0f);
        // The horizon glow's night tint is also its authored RGB with alpha 0.
        this.sunHorizonNightColor = new Color(this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor").r, this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor").g, this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor").b, 0f);
        // The twilight tints keep each material's full authored tint, alpha included, so sunrise
        // and sunset show the sprites as authored.
        this.sunTwilightColor = new Color(this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor").r, this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor").g, this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor").b, this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor").a);
        this.sunHorizonTwilightColor = new Color(this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor").r, this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor").g, this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor").b, this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor").a);
        // The day tints keep the sun sprite at alpha 0.8 and hide the horizon glow with alpha 0.
        this.sunDayColor = new Color(this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor").r, this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor").g, this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor").b, 0.8f);
        this.sunHorizonDayColor = new Color(this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor").r, this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor").g, this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor").b, 0f);
        // Fog is set up only when dinamicFog is on. Each mode writes just the RenderSettings
        // values it uses: start and end distance for linear fog, density for the two exponential
        // modes. Any other mode leaves the fog untouched.
        if (this.FogSettings.ModeOfTheFog == modeOfTheFog.Linear && this.FogSettings.dinamicFog)
        {
            RenderSettings.fogMode = FogMode.Linear;
            RenderSettings.fogStartDistance = this.FogSettings.startDistance;
            RenderSettings.fogEndDistance = this.FogSettings.endDistance;
        }
        if (this.FogSettings.ModeOfTheFog == modeOfTheFog.Exponential && this.FogSettings.dinamicFog)
        {
            RenderSettings.fogMode = FogMode.Exponential;
            RenderSettings.fogDensity = this.FogSettings.density;
        }
        if (this.FogSettings.ModeOfTheFog == modeOfTheFog.Exp2 && this.FogSettings.dinamicFog)
        {
            RenderSettings.fogMode = FogMode.ExponentialSquared;
            RenderSettings.fogDensity = this.FogSettings.density;
        }
        // Puts the clock at the start of the chosen phase and rolls a starting temperature for the
        // chosen season. Because the clock then matches the phase's start time, SkyPhases enters
        // that phase on the first fixed step.
        if (this.PhaseOfTheDay == phaseOfTheDay.Sunrise)
        {
            // Sunrise starts at 7:45 with sunFrac left at 0, so the sun starts on the sunrise
            // helper.
            this.ActualTimeGame.hour = this.sunRiseHour;
            this.ActualTimeGame.minutes = this.sunRiseMinutes;
            // The four season branches below pick the temperature range for this phase from the
            // Temperature settings. The same choice is made again in SkyPhases whenever a phase
            // starts.
            if (this.SeasonsTime == seasonsTime.Spring)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.SunRiseTemperatureSpring.minimumSpring, this.Temperature.SpringTemperature.SunRiseTemperatureSpring.maximumSpring);
            }
            if (this.SeasonsTime == seasonsTime.Summer)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.SunRiseTemperatureSpring.minimumSpring, this.Temperature.SummerTemperature.SunRiseTemperatureSummer.maximumSummer);
            }
            if (this.SeasonsTime == seasonsTime.Auttumn)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.AuttumTemperature.SunRiseTemperatureAuttum.minimumAuttum, this.Temperature.AuttumTemperature.SunRiseTemperatureAuttum.maximumAuttum);
            }
            if (this.SeasonsTime == seasonsTime.Winter)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.WinterTemperature.SunRiseTemperatureWinter.minimumWinter, this.Temperature.WinterTemperature.SunRiseTemperatureWinter.maximumWinter);
            }
        }
        // Day starts at 8:30.
        if (this.PhaseOfTheDay == phaseOfTheDay.Day)
        {
            this.ActualTimeGame.hour = this.dayHour;
            this.ActualTimeGame.minutes = this.dayMinutes;
            // Starts the sun part way along its arc, at this fraction, instead of on the sunrise
            // helper.
            this.sunFrac = 0.05454542f;
            if (this.SeasonsTime == seasonsTime.Spring)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.DayTemperatureSpring.minimumSpring, this.Temperature.SpringTemperature.DayTemperatureSpring.maximumSpring);
            }
            if (this.SeasonsTime == seasonsTime.Summer)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.DayTemperatureSpring.minimumSpring, this.Temperature.SummerTemperature.DayTemperatureSummer.maximumSummer);
            }
            if (this.SeasonsTime == seasonsTime.Auttumn)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.AuttumTemperature.DayTemperatureAuttum.minimumAuttum, this.Temperature.AuttumTemperature.DayTemperatureAuttum.maximumAuttum);
            }
            if (this.SeasonsTime == seasonsTime.Winter)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.WinterTemperature.DayTemperatureWinter.minimumWinter, this.Temperature.WinterTemperature.DayTemperatureWinter.maximumWinter);
            }
        }
        // Sunset starts at 20:45.
        if (this.PhaseOfTheDay == phaseOfTheDay.Sunset)
        {
            this.ActualTimeGame.hour = this.sunSetHour;
            this.ActualTimeGame.minutes = this.sunSetMinutes;
            if (this.SeasonsTime == seasonsTime.Spring)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.SunSetTemperatureSpring.minimumSpring, this.Temperature.SpringTemperature.SunSetTemperatureSpring.maximumSpring);
            }
            if (this.SeasonsTime == seasonsTime.Summer)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.SunSetTemperatureSpring.minimumSpring, this.Temperature.SummerTemperature.SunSetTemperatureSummer.maximumSummer);
            }
            if (this.SeasonsTime == seasonsTime.Auttumn)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.AuttumTemperature.SunSetTemperatureAuttum.minimumAuttum, this.Temperature.AuttumTemperature.SunSetTemperatureAuttum.maximumAuttum);
            }
            if (this.SeasonsTime == seasonsTime.Winter)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.WinterTemperature.SunSetTemperatureWinter.minimumWinter, this.Temperature.WinterTemperature.SunSetTemperatureWinter.maximumWinter);
            }
            // Starts the sun near the end of its arc, at this fraction, so it begins close to the
            // sunset helper.
            this.sunFrac = 0.9454537f;
        }
        // Night starts at 21:30. sunFrac is left alone here because MoonTrajectory zeroes it on
        // the first night step.
        if (this.PhaseOfTheDay == phaseOfTheDay.Night)
        {
            this.ActualTimeGame.hour = this.nightHour;
            this.ActualTimeGame.minutes = this.nightMinutes;
            if (this.SeasonsTime == seasonsTime.Spring)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.NightTemperatureSpring.minimumSpring, this.Temperature.SpringTemperature.NightTemperatureSpring.maximumSpring);
            }
            if (this.SeasonsTime == seasonsTime.Summer)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.NightTemperatureSpring.minimumSpring, this.Temperature.SummerTemperature.NightTemperatureSummer.maximumSummer);
            }
            if (this.SeasonsTime == seasonsTime.Auttumn)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.AuttumTemperature.NightTemperatureAuttum.minimumAuttum, this.Temperature.AuttumTemperature.NightTemperatureAuttum.maximumAuttum);
            }
            if (this.SeasonsTime == seasonsTime.Winter)
            {
                this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.WinterTemperature.NightTemperatureWinter.minimumWinter, this.Temperature.WinterTemperature.NightTemperatureWinter.maximumWinter);
            }
        }
        // Moves the calendar to the chosen season's start date. SeasonsGame fires on that exact
        // month and day, so if seasonsInGame is on, the first fixed step applies the season's
        // terrain changes and sets its TimeCheck flag.
        if (this.SeasonsTime == seasonsTime.Spring)
        {
            this.ActualTimeGame.days = this.Seasons.Spring.springDay;
            this.ActualTimeGame.month = this.Seasons.Spring.springMonth;
            // Enabling the splash here lets SplashUpdate fade it in from the first fixed step.
            if (this.SplashScreens.SplashScreensInGame)
            {
                this.SplashScreens.SplashTextures.springSplash.enabled = true;
            }
        }
        if (this.SeasonsTime == seasonsTime.Summer)
        {
            this.ActualTimeGame.days = this.Seasons.Summer.summerDay;
            this.ActualTimeGame.month = this.Seasons.Summer.summerMonth;
            if (this.SplashScreens.SplashScreensInGame)
            {
                this.SplashScreens.SplashTextures.summerSplash.enabled = true;
            }
        }
        if (this.SeasonsTime == seasonsTime.Auttumn)
        {
            this.ActualTimeGame.days = this.Seasons.Auttum.auttumDay;
            this.ActualTimeGame.month = this.Seasons.Auttum.auttumMonth;
            if (this.SplashScreens.SplashScreensInGame)
            {
                this.SplashScreens.SplashTextures.auttumSplash.enabled = true;
            }
        }
        if (this.SeasonsTime == seasonsTime.Winter)
        {
            this.ActualTimeGame.days = this.Seasons.Winter.winterDay;
            this.ActualTimeGame.month = this.Seasons.Winter.winterMonth;
            if (this.SplashScreens.SplashScreensInGame)
            {
                this.SplashScreens.SplashTextures.winterSplash.enabled = true;
            }
        }
        // A depth-only clear lets the main camera draw the scene over the image the sky camera
        // rendered first.
        this.GeneralSettings.mainCamera.clearFlags = CameraClearFlags.Depth;
        // Removes the sky layer from the main camera so the sky sphere is drawn by the sky camera only.
        this.GeneralSettings.mainCamera.cullingMask = this.GeneralSettings.mainCamera.cullingMask & ~(1 << this.GeneralSettings.skyProjectLayer);
        // The sky camera is a new object with no parent. Depth -10 makes it render before the main
        // camera, its culling mask limits it to the sky layer, and it clears to black. It stands
        // at this object's position and copies the field of view only once, so later FOV changes
        // on the main camera are not followed.
        this.cameraOfSky = new GameObject("CameraOfSky");
        this.cameraOfSky.AddComponent(typeof(Camera));
        this.cameraOfSky.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
        this.cameraOfSky.GetComponent<Camera>().depth = -10f;
        // Shifting 1 left by skyProjectLayer gives a mask holding only that layer; for example,
        // layer 8 gives 256. This is the same bit that was removed from the main camera above.
        this.cameraOfSky.GetComponent<Camera>().cullingMask = 1 << this.GeneralSettings.skyProjectLayer;
        this.cameraOfSky.GetComponent<Camera>().transform.position = transform.position;
        this.cameraOfSky.GetComponent<Camera>().fieldOfView = this.GeneralSettings.mainCamera.GetComponent<Camera>().fieldOfView;
        // A very small near plane keeps geometry close to the sky camera from being cut off.
        this.cameraOfSky.GetComponent<Camera>().nearClipPlane = 0.01f;
        this.cameraOfSky.GetComponent<Camera>().backgroundColor = Color.black;
        // Other code can reach the main camera through this static from here on.
        billboardCamera = this.GeneralSettings.mainCamera;
    }

    /// <summary>
    /// Per-step pipeline, and its order matters. Calendar advances the clock before SkyPhases
    /// checks the phase start times. The arc methods run before SkyPhases, so they use the phase
    /// flags from the previous step. SkyPhases sets topColor and bottomColor before MeshColors
    /// paints them. SeasonsGame runs last, so a season flag it sets is first seen by SkyPhases on
    /// the next step. Inside FixedUpdate, Time.deltaTime returns the fixed time step.
    /// </summary>
    public virtual void FixedUpdate()
    {
        this.Fades();
        // A new SplashUpdate run starts on every step. A run that reaches its WaitForSeconds
        // resumes later, so several runs can be pending at once, and all of them share alpha and
        // Lerping.
        StartCoroutine(SplashUpdate());
        this.Calendar();
        this.SunTrajectory();
        this.MoonTrajectory();
        this.SkyPhases();
        this.MeshColors();
        this.SeasonsGame();
        // The cap is applied after this step's work, so a larger time speed set between steps is
        // used for one step before it is clamped to 2000.
        if (this.ActualTimeGame.timeSpeed >= 2000)
        {
            this.ActualTimeGame.timeSpeed = 2000;
        }
    }

    /// <summary>
    /// LateUpdate runs after all Update calls, so the sky camera takes the main camera's final
    /// rotation for the frame. The sky turns with the view while the sky camera stays at its own
    /// fixed position.
    /// </summary>
    public virtual void LateUpdate()
    {
        this.cameraOfSky.transform.rotation = this.GeneralSettings.mainCamera.transform.rotation;
    }

    /// <summary>
    /// Advances the game clock by scaled time and carries overflow up through minutes, hours, days,
    /// months and years. Each unit carries at most once per call, but the carries cascade within
    /// one call: at 23:59 with 59.99 seconds, a step that passes 60 seconds yields 0:00 of the next
    /// day.
    /// </summary>
    public virtual void Calendar()
    {
        // Game seconds grow by the step time multiplied by timeSpeed. With timeSpeed 1 and a 0.02
        // s step, one game minute takes 3000 steps.
        this.ActualTimeGame.seconds = this.ActualTimeGame.seconds + Time.deltaTime * this.ActualTimeGame.timeSpeed;
        if (this.ActualTimeGame.timeSpeed != 1)
        {
            this.ActualTimeGame.seconds = this.ActualTimeGame.seconds + Time.deltaTime * this.ActualTimeGame.timeSpeed;
        }
        // Seconds past 60 are dropped rather than carried: 59.9 plus 0.5 gives 0, not 0.4.
        if (this.ActualTimeGame.seconds >= this.minuteInSeconds)
        {
            this.ActualTimeGame.seconds = 0;
            this.ActualTimeGame.minutes++;
        }
        // A minute carry can push minutes to 60, and this check turns that into an hour in the
        // same call.
        if (this.ActualTimeGame.minutes >= this.hourInMinutes)
        {
            this.ActualTimeGame.minutes = 0;
            this.ActualTimeGame.hour++;
        }
        if (this.ActualTimeGame.hour >= this.dayInHours)
        {
            this.ActualTimeGame.hour = 0;
            this.ActualTimeGame.days++;
        }
        // monthInDays is 31, so days run from 0 to 30, and SeasonsGame never matches a season
        // start day outside that range.
        if (this.ActualTimeGame.days >= this.monthInDays)
        {
            this.ActualTimeGame.days = 0;
            this.ActualTimeGame.month++;
        }
        // Months run from 0 to 12. Reaching 13 starts a new year, which is never reset.
        if (this.ActualTimeGame.month >= this.yearInMonths)
        {
            this.ActualTimeGame.month = 0;
            this.ActualTimeGame.year++;
        }
    }

    /// <summary>
    /// Runs the active phase of the day. A phase block starts when the clock reaches its start time
    /// and then keeps running on its own flag until a later block takes over. The blocks run in
    /// sunrise, day, sunset, night order within one call. Each block advances its lerp factors and
    /// eases the sky, fog, sun light, ambient and cloud colors toward the phase targets unless a
    /// stop flag holds them. It rolls rain and temperature once on entry, applies or clears rain
    /// for the current season, then zeroes its factors.
    /// </summary>
    public virtual void SkyPhases()
    {
        // Lower time speeds use a different divisor for the sun arc: below 500 it is 52000, from
        // 500 to 999 it is 25000, and at 1000 or more divTime keeps whatever value it last had.
        if (this.ActualTimeGame.timeSpeed < 1000)
        {
            this.divTime = 25000f;
        }
        if (this.ActualTimeGame.timeSpeed < 500)
        {
            this.divTime = 52000f;
        }
        // Clouds are only turned off here, never back on.
        if (!this.CloudSettings.cloudsInGame && this.CloudSettings.clouds != null)
        {
            this.CloudSettings.clouds.SetActive(false);
        }
        // A phase starts when the hour equals its start hour and the minutes have reached its
        // start minute. After that, the sunRise flag alone keeps this block running. For example,
        // it starts at 7:45, runs through 8:29, and at 8:30 it runs once more before the day block
        // clears sunRise in the same call.
        if (this.ActualTimeGame.hour == this.sunRiseHour && this.ActualTimeGame.minutes >= this.sunRiseMinutes || this.sunRise)
        {
            this.sunRise = true;
            this.day = false;
            this.sunSet = false;
            this.night = false;
            // Each factor grows by deltaTime over its blend time only while it is below 1. All
            // factors are zeroed at the end of this block, so each step lerps by a single step's
            // worth. With a 0.02 s step and blendTimeColor 10, the colors close 0.2% of the
            // remaining gap per step: an exponential approach, not a fixed-length fade. A blend
            // time of 0 gives an infinite factor, which Color.Lerp clamps to 1.
            if (this.rainFade < 1f || this.rainFade == 0f)
            {
                this.timeLerp += Time.deltaTime / this.ColorsOfTheDay.blendTimeColor;
            }
            if (this.timeLerpSunColors < 1f || this.timeLerpSunColors == 0f)
            {
                this.timeLerpSunColors += Time.deltaTime / this.LightSettings.LightColors.blendTimeColorLight;
            }
            if (this.timeLerpFog < 1f || this.timeLerpFog == 0f)
            {
                this.timeLerpFog += Time.deltaTime / this.FogSettings.ColorsFog.blendFog;
            }
            if (this.timeLerpIntensity < 1f || this.timeLerpIntensity == 0f)
            {
                this.timeLerpIntensity += Time.deltaTime / this.LightSettings.Intensities.blendTimeIntensity;
            }
            if (this.timeLerpAmbientLight < 1f || this.timeLerpAmbientLight == 0f)
            {
                this.timeLerpAmbientLight += Time.deltaTime / this.LightSettings.LightAmbientColors.blendTimeAmbientColor;
            }
            if (this.timeLerpCloudsColors < 1f || this.timeLerpCloudsColors == 0f)
            {
                this.timeLerpCloudsColors += Time.deltaTime / this.CloudSettings.blendTimeClouds;
            }
            if (this.timeLerpLightRain < 1f || this.timeLerpLightRain == 0f)
            {
                this.timeLerpLightRain += Time.deltaTime / this.Weather.RainSettings.blendTimeLightRain;
            }
            if (this.timeLerpHeavyRain < 1f || this.timeLerpHeavyRain == 0f)
            {
                this.timeLerpHeavyRain += Time.deltaTime / this.Weather.RainSettings.blendTimeHeavyRain;
            }
            if (this.timeLerpRain < 1f || this.timeLerpRain == 0f)
            {
                this.timeLerpRain += Time.deltaTime * this.Weather.RainSettings.blendRain;
            }
            if (this.timeLerpSun < 1f || this.timeLerpSun == 0f)
            {
                this.timeLerpSun += Time.deltaTime;
            }
            // The sky gradient eases from its current colors toward the sunrise top and bottom
            // targets. The rain branches further down may overwrite both in the same step.
            if (!this.stopColors)
            {
                SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.ColorsOfTheDay.SunRiseColors.sunRiseColorTop, this.timeLerp);
                SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.ColorsOfTheDay.SunRiseColors.sunRiseColorBottom, this.timeLerp);
            }
            // The fog lerp starts from the stored fogColor, and the result goes both to that
            // static copy and to RenderSettings.fogColor.
            if (this.FogSettings.dinamicFog && !this.stopFog)
            {
                SkyProject.fogColor = RenderSettings.fogColor = Color.Lerp(SkyProject.fogColor, this.FogSettings.ColorsFog.SunRiseFog, this.timeLerpFog);
            }
            // Sun color and intensity change only with a Sun assigned and dinamicLight on. They
            // are set in separate steps so that stopSunColor and stopSunIntensity can each hold
            // one without the other.
            if (this.LightSettings.Sun != null && this.LightSettings.dinamicLight && !this.stopSunColor)
            {
                this.LightSettings.Sun.GetComponent<Light>().color = Color.Lerp(this.LightSettings.Sun.GetComponent<Light>().color, this.LightSettings.LightColors.SunRiseLight, this.timeLerpSunColors);
            }
            if (this.LightSettings.Sun != null && this.LightSettings.dinamicLight && !this.stopSunIntensity)
            {
                this.LightSettings.Sun.GetComponent<Light>().intensity = Mathf.Lerp(this.LightSettings.Sun.GetComponent<Light>().intensity, this.LightSettings.Intensities.sunRiseIntensity, this.timeLerpIntensity);
            }
            // Ambient light eases from RenderSettings.ambientLight itself, so a value written
            // elsewhere becomes the starting point of the blend.
            if (this.LightSettings.dinamicAmbientLight && !this.stopAmbient)
            {
                RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.LightSettings.LightAmbientColors.SunRiseAmbientColor, this.timeLerpAmbientLight);
            }
            // Reading renderer.material gives this renderer its own material instance, so the
            // cloud tint changes only this renderer's copy and not the shared material asset.
            if (this.CloudSettings.clouds != null && this.CloudSettings.cloudsInGame && !this.stopClouds)
            {
                this.CloudSettings.clouds.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(this.CloudSettings.clouds.GetComponent<Renderer>().material.GetColor("_TintColor"), this.CloudSettings.CloudsColors.SunRiseCloudsColor, this.timeLerpCloudsColors));
            }
            // Clearing the other phases' latches lets each of them roll again the next time it
            // starts.
            this.oneTimeSunSet = false;
            this.oneTimeDay = false;
            this.oneTimeNight = false;
            // Only on the first step of sunrise, this draws new values from 0 to 99 for the rain
            // roll and the rain type, plus a temperature for the current season. randomNumber is
            // reached through the type weather.rainSettings, so it is a static value shared by
            // every instance, while randomType belongs to this instance's settings.
            if (!this.oneTimeSunRise)
            {
                weather.rainSettings.randomNumber = UnityEngine.Random.Range(0, 100);
                this.Weather.RainSettings.randomType = UnityEngine.Random.Range(0, 100);
                // Only the season that SeasonsGame has flagged sets the temperature. If no season
                // is flagged yet, the temperature keeps its earlier value.
                if (this.SpringTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.SunRiseTemperatureSpring.minimumSpring, this.Temperature.SpringTemperature.SunRiseTemperatureSpring.maximumSpring);
                }
                if (this.SummerTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.SunRiseTemperatureSpring.minimumSpring, this.Temperature.SummerTemperature.SunRiseTemperatureSummer.maximumSummer);
                }
                if (this.AuttumTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.AuttumTemperature.SunRiseTemperatureAuttum.minimumAuttum, this.Temperature.AuttumTemperature.SunRiseTemperatureAuttum.maximumAuttum);
                }
                if (this.WinterTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.WinterTemperature.SunRiseTemperatureWinter.minimumWinter, this.Temperature.WinterTemperature.SunRiseTemperatureWinter.maximumWinter);
                }
                this.oneTimeSunRise = true;
            }
            // No-rain branch: when the roll is above the current season's rainPercentage, rain
            // emission is set toward 0 and the three stop flags are cleared so the phase colors
            // take over again. Mathf.Lerp clamps its factor, and Time.time is at least 1 after the
            // first second of play, so the rate then drops straight to 0. For example, with
            // rainPercentage 30, a roll of 45 lands here and a roll of 20 lands in the rain branch
            // below.
            if (this.Weather.weatherInGame && this.Weather.RainSettings.rainInGame)
            {
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.SpringRain.rainPercentage && this.SpringTimeCheck && this.Weather.RainSettings.rain != null)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.SummerRain.rainPercentage && this.SummerTimeCheck && this.Weather.RainSettings.rain != null)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.AuttumRain.rainPercentage && this.AuttumTimeCheck && this.Weather.RainSettings.rain != null)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.WinterRain.rainPercentage && this.WinterTimeCheck && this.Weather.RainSettings.rain != null)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
            }
            // Rain branch: a roll at or below the season's rainPercentage means rain. randomType
            // then picks light rain when it is above rainTypePercentage and heavy rain when it is
            // below. Each type also needs the temperature to be at least its minimumTemperature
            // and below its maximumTemperature. A randomType equal to the percentage picks neither
            // type unless a sticky flag is already set.
            if (this.Weather.weatherInGame && this.Weather.RainSettings.rainInGame && this.Weather.RainSettings.rain != null)
            {
                // Example: with rainPercentage 30 and rainTypePercentage 60, a roll of 20 and a
                // type of 75 give spring light rain if the temperature is within the light-rain
                // range.
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.SpringRain.rainPercentage && this.SpringTimeCheck)
                {
                    // By operator precedence this reads as (type above percentage, and temperature
                    // in range) or rainlight. An already set rainlight therefore forces light rain
                    // whenever rain is rolled.
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.SpringRain.rainTypePercentage && !(this.Weather.RainSettings.SpringRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SpringRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        // The stop flags hold the phase lerps for sky colors, sun color and
                        // ambient, so the phase targets do not pull the rain colors back on each
                        // step.
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        // The sun light object is switched off during rain; the end of this method
                        // switches it back on once the stop flags are cleared.
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        // Setting rainlight clears rainheavy, so after a light branch the two
                        // flags are never both set.
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        // Sky and ambient ease toward the spring light-rain sunrise colors using
                        // the light-rain factor. This overrides the phase colors, which stopColors
                        // and stopAmbient now skip.
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SpringRain.LightRain.SunRiseColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SpringRain.LightRain.SunRiseColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SpringRain.LightRain.SunRiseColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    // Heavy rain is checked after light rain in the same step. If both conditions
                    // hold, the heavy settings are applied last and rainheavy ends up set.
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.SpringRain.rainTypePercentage && !(this.Weather.RainSettings.SpringRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SpringRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SpringRain.HeavyRain.SunRiseColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SpringRain.HeavyRain.SunRiseColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SpringRain.HeavyRain.SunRiseColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                // Summer repeats the spring rain steps with the summer percentages, temperature
                // ranges and sunrise rain colors, and runs only while summer is flagged.
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.SummerRain.rainPercentage && this.SummerTimeCheck)
                {
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.SummerRain.rainTypePercentage && !(this.Weather.RainSettings.SummerRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SummerRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SummerRain.LightRain.SunRiseColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SummerRain.LightRain.SunRiseColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SummerRain.LightRain.SunRiseColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.SummerRain.rainTypePercentage && !(this.Weather.RainSettings.SummerRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SummerRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SummerRain.HeavyRain.SunRiseColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SummerRain.HeavyRain.SunRiseColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SummerRain.HeavyRain.SunRiseColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                // Autumn repeats the same rain steps with its own thresholds and colors.
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.AuttumRain.rainPercentage && this.AuttumTimeCheck)
                {
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.AuttumRain.rainTypePercentage && !(this.Weather.RainSettings.AuttumRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.AuttumRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.AuttumRain.LightRain.SunRiseColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.AuttumRain.LightRain.SunRiseColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.AuttumRain.LightRain.SunRiseColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.AuttumRain.rainTypePercentage && !(this.Weather.RainSettings.AuttumRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.AuttumRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.AuttumRain.HeavyRain.SunRiseColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.AuttumRain.HeavyRain.SunRiseColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.AuttumRain.HeavyRain.SunRiseColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                // Winter sets the stop flags and hides the sun as soon as rain is rolled, before
                // the type check. A winter rain roll whose type and temperature match neither kind
                // still holds the phase colors and keeps the sun inactive.
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.WinterRain.rainPercentage && this.WinterTimeCheck)
                {
                    this.stopColors = true;
                    this.stopSunColor = true;
                    this.stopAmbient = true;
                    if (this.LightSettings.Sun != null)
                    {
                        this.LightSettings.Sun.SetActive(false);
                    }
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.WinterRain.rainTypePercentage && !(this.Weather.RainSettings.WinterRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.WinterRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.WinterRain.LightRain.SunRiseColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.WinterRain.LightRain.SunRiseColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.WinterRain.LightRain.SunRiseColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.WinterRain.rainTypePercentage && !(this.Weather.RainSettings.WinterRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.WinterRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.WinterRain.HeavyRain.SunRiseColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.WinterRain.HeavyRain.SunRiseColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.WinterRain.HeavyRain.SunRiseColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
            }
            // Zeroing the factors here is what keeps each step's lerp factor to a single
            // increment. The phase flag, not these values, carries the phase into the next step.
            this.timeLerp = 0f;
            this.timeLerpFog = 0f;
            this.timeLerpIntensity = 0f;
            this.timeLerpSunColors = 0f;
            this.timeLerpCloudsColors = 0f;
            this.timeLerpAmbientLight = 0f;
            this.timeLerpLightRain = 0f;
            this.timeLerpHeavyRain = 0f;
            this.timeLerpRain = 0f;
        }
        // Day runs from 8:30 until the sunset block clears its flag at 20:45. Unlike sunrise, this
        // block does not add to timeLerpSun.
        if (this.ActualTimeGame.hour == this.dayHour && this.ActualTimeGame.minutes >= this.dayMinutes || this.day)
        {
            this.sunRise = false;
            this.day = true;
            this.sunSet = false;
            this.night = false;
            if (this.timeLerp < 1f || this.timeLerp == 0f)
            {
                this.timeLerp += Time.deltaTime / this.ColorsOfTheDay.blendTimeColor;
            }
            if (this.timeLerpSunColors < 1f || this.timeLerpSunColors == 0f)
            {
                this.timeLerpSunColors += Time.deltaTime / this.LightSettings.LightColors.blendTimeColorLight;
            }
            if (this.timeLerpFog < 1f || this.timeLerpFog == 0f)
            {
                this.timeLerpFog += Time.deltaTime / this.FogSettings.ColorsFog.blendFog;
            }
            if (this.timeLerpIntensity < 1f || this.timeLerpIntensity == 0f)
            {
                this.timeLerpIntensity += Time.deltaTime / this.LightSettings.Intensities.blendTimeIntensity;
            }
            if (this.timeLerpAmbientLight < 1f || this.timeLerpAmbientLight == 0f)
            {
                this.timeLerpAmbientLight += Time.deltaTime / this.LightSettings.LightAmbientColors.blendTimeAmbientColor;
            }
            if (this.timeLerpCloudsColors < 1f || this.timeLerpCloudsColors == 0f)
            {
                this.timeLerpCloudsColors += Time.deltaTime / this.CloudSettings.blendTimeClouds;
            }
            if (this.timeLerpLightRain < 1f || this.timeLerpLightRain == 0f)
            {
                this.timeLerpLightRain += Time.deltaTime / this.Weather.RainSettings.blendTimeLightRain;
            }
            if (this.timeLerpHeavyRain < 1f || this.timeLerpHeavyRain == 0f)
            {
                this.timeLerpHeavyRain += Time.deltaTime / this.Weather.RainSettings.blendTimeHeavyRain;
            }
            // Day targets for sky, fog, sun light, intensity, ambient and clouds, held by the same
            // stop flags as at sunrise.
            if (!this.stopColors)
            {
                SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.ColorsOfTheDay.DayColors.dayColorTop, this.timeLerp);
                SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.ColorsOfTheDay.DayColors.dayColorBottom, this.timeLerp);
            }
            if (this.FogSettings.dinamicFog && !this.stopFog)
            {
                SkyProject.fogColor = RenderSettings.fogColor = Color.Lerp(SkyProject.fogColor, this.FogSettings.ColorsFog.DayFog, this.timeLerpFog);
            }
            if (this.LightSettings.Sun != null && this.LightSettings.dinamicLight && !this.stopSunColor)
            {
                this.LightSettings.Sun.GetComponent<Light>().color = Color.Lerp(this.LightSettings.Sun.GetComponent<Light>().color, this.LightSettings.LightColors.DayLight, this.timeLerpSunColors);
            }
            if (this.LightSettings.Sun != null && this.LightSettings.dinamicLight && !this.stopSunIntensity)
            {
                this.LightSettings.Sun.GetComponent<Light>().intensity = Mathf.Lerp(this.LightSettings.Sun.GetComponent<Light>().intensity, this.LightSettings.Intensities.dayIntensity, this.timeLerpIntensity);
            }
            if (this.LightSettings.dinamicAmbientLight && !this.stopAmbient)
            {
                RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.LightSettings.LightAmbientColors.DayAmbientColor, this.timeLerpAmbientLight);
            }
            if (this.CloudSettings.clouds != null && this.CloudSettings.cloudsInGame && !this.stopClouds)
            {
                this.CloudSettings.clouds.GetComponent<Renderer>().material.SetColor("_TintColor", 
                    Color.Lerp(this.CloudSettings.clouds.GetComponent<Renderer>().material.GetColor("_TintColor"), 
                    this.CloudSettings.CloudsColors.DayCloudsColor, this.timeLerpCloudsColors));
            }
            this.oneTimeSunRise = false;
            this.oneTimeSunSet = false;
            this.oneTimeNight = false;
            // The day's first-step roll replaces the sunrise roll, so rain can start or stop at
            // each phase change.
            if (!this.oneTimeDay)
            {
                weather.rainSettings.randomNumber = UnityEngine.Random.Range(0, 100);
                this.Weather.RainSettings.randomType = UnityEngine.Random.Range(0, 100);
                if (this.SpringTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.DayTemperatureSpring.minimumSpring, this.Temperature.SpringTemperature.DayTemperatureSpring.maximumSpring);
                }
                if (this.SummerTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.DayTemperatureSpring.minimumSpring, this.Temperature.SummerTemperature.DayTemperatureSummer.maximumSummer);
                }
                if (this.AuttumTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.AuttumTemperature.DayTemperatureAuttum.minimumAuttum, this.Temperature.AuttumTemperature.DayTemperatureAuttum.maximumAuttum);
                }
                if (this.WinterTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.WinterTemperature.DayTemperatureWinter.minimumWinter, this.Temperature.WinterTemperature.DayTemperatureWinter.maximumWinter);
                }
                this.oneTimeDay = true;
            }
            // No-rain branch for day. Here the outer test already requires a rain object, so the
            // per-season tests leave that check out.
            if (this.Weather.weatherInGame && this.Weather.RainSettings.rainInGame && this.Weather.RainSettings.rain != null)
            {
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.SpringRain.rainPercentage && this.SpringTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.SummerRain.rainPercentage && this.SummerTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.AuttumRain.rainPercentage && this.AuttumTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.WinterRain.rainPercentage && this.WinterTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
            }
            // Rain branch for day. It uses the same light and heavy rules as sunrise, with each
            // rain type's DayColorsRain targets.
            if (this.Weather.weatherInGame && this.Weather.RainSettings.rainInGame && this.Weather.RainSettings.rain != null)
            {
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.SpringRain.rainPercentage && this.SpringTimeCheck)
                {
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.SpringRain.rainTypePercentage && !(this.Weather.RainSettings.SpringRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SpringRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SpringRain.LightRain.DayColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SpringRain.LightRain.DayColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SpringRain.LightRain.DayColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.SpringRain.rainTypePercentage && !(this.Weather.RainSettings.SpringRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SpringRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SpringRain.HeavyRain.DayColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SpringRain.HeavyRain.DayColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SpringRain.HeavyRain.DayColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.SummerRain.rainPercentage && this.SummerTimeCheck)
                {
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.SummerRain.rainTypePercentage && !(this.Weather.RainSettings.SummerRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SummerRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SummerRain.LightRain.DayColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SummerRain.LightRain.DayColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SummerRain.LightRain.DayColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.SummerRain.rainTypePercentage && !(this.Weather.RainSettings.SummerRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SummerRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SummerRain.HeavyRain.DayColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SummerRain.HeavyRain.DayColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SummerRain.HeavyRain.DayColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.AuttumRain.rainPercentage && this.AuttumTimeCheck)
                {
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.AuttumRain.rainTypePercentage && !(this.Weather.RainSettings.AuttumRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.AuttumRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.AuttumRain.LightRain.DayColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.AuttumRain.LightRain.DayColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.AuttumRain.LightRain.DayColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.AuttumRain.rainTypePercentage && !(this.Weather.RainSettings.AuttumRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.AuttumRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.AuttumRain.HeavyRain.DayColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.AuttumRain.HeavyRain.DayColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.AuttumRain.HeavyRain.DayColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                // Winter again sets the stop flags and hides the sun before checking the rain
                // type.
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.WinterRain.rainPercentage && this.WinterTimeCheck)
                {
                    this.stopColors = true;
                    this.stopSunColor = true;
                    this.stopAmbient = true;
                    if (this.LightSettings.Sun != null)
                    {
                        this.LightSettings.Sun.SetActive(false);
                    }
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.WinterRain.rainTypePercentage && !(this.Weather.RainSettings.WinterRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.WinterRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.WinterRain.LightRain.DayColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.WinterRain.LightRain.DayColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.WinterRain.LightRain.DayColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.WinterRain.rainTypePercentage && !(this.Weather.RainSettings.WinterRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.WinterRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.WinterRain.HeavyRain.DayColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.WinterRain.HeavyRain.DayColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.WinterRain.HeavyRain.DayColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
            }
            // Factors are zeroed for the next step, the same as in the sunrise block.
            this.timeLerp = 0f;
            this.timeLerpFog = 0f;
            this.timeLerpIntensity = 0f;
            this.timeLerpSunColors = 0f;
            this.timeLerpCloudsColors = 0f;
            this.timeLerpAmbientLight = 0f;
            this.timeLerpLightRain = 0f;
            this.timeLerpHeavyRain = 0f;
            this.timeLerpRain = 0f;
        }
        // Sunset runs from 20:45 until the night block clears its flag at 21:30.
        if (this.ActualTimeGame.hour == this.sunSetHour && this.ActualTimeGame.minutes >= this.sunSetMinutes || this.sunSet)
        {
            this.sunRise = false;
            this.day = false;
            this.sunSet = true;
            this.night = false;
            if (this.timeLerp < 1f || this.timeLerp == 0f)
            {
                this.timeLerp += Time.deltaTime / this.ColorsOfTheDay.blendTimeColor;
            }
            if (this.timeLerpSunColors < 1f || this.timeLerpSunColors == 0f)
            {
                this.timeLerpSunColors += Time.deltaTime / this.LightSettings.LightColors.blendTimeColorLight;
            }
            if (this.timeLerpFog < 1f || this.timeLerpFog == 0f)
            {
                this.timeLerpFog += Time.deltaTime / this.FogSettings.ColorsFog.blendFog;
            }
            if (this.timeLerpIntensity < 1f || this.timeLerpIntensity == 0f)
            {
                this.timeLerpIntensity += Time.deltaTime / this.LightSettings.Intensities.blendTimeIntensity;
            }
            if (this.timeLerpAmbientLight < 1f || this.timeLerpAmbientLight == 0f)
            {
                this.timeLerpAmbientLight += Time.deltaTime / this.LightSettings.LightAmbientColors.blendTimeAmbientColor;
            }
            if (this.timeLerpCloudsColors < 1f || this.timeLerpCloudsColors == 0f)
            {
                this.timeLerpCloudsColors += Time.deltaTime / this.CloudSettings.blendTimeClouds;
            }
            if (this.timeLerpLightRain < 1f || this.timeLerpLightRain == 0f)
            {
                this.timeLerpLightRain += Time.deltaTime / this.Weather.RainSettings.blendTimeLightRain;
            }
            if (this.timeLerpHeavyRain < 1f || this.timeLerpHeavyRain == 0f)
            {
                this.timeLerpHeavyRain += Time.deltaTime / this.Weather.RainSettings.blendTimeHeavyRain;
            }
            // Sunset targets for the sky gradient, followed by fog, sun light, ambient and clouds
            // under the same stop flags.
            if (!this.stopColors)
            {
                SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.ColorsOfTheDay.SunSetColors.sunSetColorTop, this.timeLerp);
                SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.ColorsOfTheDay.SunSetColors.sunSetColorBottom, this.timeLerp);
            }
            if (this.FogSettings.dinamicFog && !this.stopFog)
            {
                SkyProject.fogColor = RenderSettings.fogColor = Color.Lerp(SkyProject.fogColor, this.FogSettings.ColorsFog.SunSetFog, this.timeLerpFog);
            }
            if (this.LightSettings.Sun != null && this.LightSettings.dinamicLight && !this.stopSunColor)
            {
                this.LightSettings.Sun.GetComponent<Light>().color = Color.Lerp(this.LightSettings.Sun.GetComponent<Light>().color, this.LightSettings.LightColors.SunSetLight, this.timeLerpSunColors);
            }
            if (this.LightSettings.Sun != null && this.LightSettings.dinamicLight && !this.stopSunIntensity)
            {
                this.LightSettings.Sun.GetComponent<Light>().intensity = Mathf.Lerp(this.LightSettings.Sun.GetComponent<Light>().intensity, this.LightSettings.Intensities.sunSetIntensity, this.timeLerpIntensity);
            }
            if (this.LightSettings.dinamicAmbientLight && !this.stopAmbient)
            {
                RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.LightSettings.LightAmbientColors.SunSetAmbientColor, this.timeLerpAmbientLight);
            }
            if (this.CloudSettings.clouds != null && this.CloudSettings.cloudsInGame && !this.stopClouds)
            {
                this.CloudSettings.clouds.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(this.CloudSettings.clouds.GetComponent<Renderer>().material.GetColor("_TintColor"), this.CloudSettings.CloudsColors.SunSetCloudsColor, this.timeLerpCloudsColors));
            }
            this.oneTimeSunRise = false;
            this.oneTimeDay = false;
            this.oneTimeNight = false;
            // Sunset's first-step roll decides rain and temperature until night rolls again.
            if (!this.oneTimeSunSet)
            {
                weather.rainSettings.randomNumber = UnityEngine.Random.Range(0, 100);
                this.Weather.RainSettings.randomType = UnityEngine.Random.Range(0, 100);
                if (this.SpringTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.SunSetTemperatureSpring.minimumSpring, this.Temperature.SpringTemperature.SunSetTemperatureSpring.maximumSpring);
                }
                if (this.SummerTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.SunSetTemperatureSpring.minimumSpring, this.Temperature.SummerTemperature.SunSetTemperatureSummer.maximumSummer);
                }
                if (this.AuttumTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.AuttumTemperature.SunSetTemperatureAuttum.minimumAuttum, this.Temperature.AuttumTemperature.SunSetTemperatureAuttum.maximumAuttum);
                }
                if (this.WinterTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.WinterTemperature.SunSetTemperatureWinter.minimumWinter, this.Temperature.WinterTemperature.SunSetTemperatureWinter.maximumWinter);
                }
                this.oneTimeSunSet = true;
            }
            // No-rain branch for sunset. It clears the stop flags and emission in the same way as
            // the earlier phases.
            if (this.Weather.weatherInGame && this.Weather.RainSettings.rainInGame && this.Weather.RainSettings.rain != null)
            {
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.SpringRain.rainPercentage && this.SpringTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.SummerRain.rainPercentage && this.SummerTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.AuttumRain.rainPercentage && this.AuttumTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.WinterRain.rainPercentage && this.WinterTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
            }
            if (this.timeLerpRain < 1f || this.timeLerpRain == 0f)
            {
                this.timeLerpRain += Time.deltaTime / this.Weather.RainSettings.SpringRain.HeavyRain.rainFade;
            }
            // Rain branch for sunset. It uses each rain type's SunSetColorsRain targets with the
            // same light and heavy rules.
            if (this.Weather.weatherInGame && this.Weather.RainSettings.rainInGame && this.Weather.RainSettings.rain != null)
            {
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.SpringRain.rainPercentage && this.SpringTimeCheck)
                {
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.SpringRain.rainTypePercentage && !(this.Weather.RainSettings.SpringRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SpringRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SpringRain.LightRain.SunSetColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SpringRain.LightRain.SunSetColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SpringRain.LightRain.SunSetColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.SpringRain.rainTypePercentage && !(this.Weather.RainSettings.SpringRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SpringRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SpringRain.HeavyRain.SunSetColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SpringRain.HeavyRain.SunSetColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SpringRain.HeavyRain.SunSetColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.SummerRain.rainPercentage && this.SummerTimeCheck)
                {
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.SummerRain.rainTypePercentage && !(this.Weather.RainSettings.SummerRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SummerRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SummerRain.LightRain.SunSetColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SummerRain.LightRain.SunSetColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SummerRain.LightRain.SunSetColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.SummerRain.rainTypePercentage && !(this.Weather.RainSettings.SummerRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SummerRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SummerRain.HeavyRain.SunSetColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SummerRain.HeavyRain.SunSetColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SummerRain.HeavyRain.SunSetColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.AuttumRain.rainPercentage && this.AuttumTimeCheck)
                {
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.AuttumRain.rainTypePercentage && !(this.Weather.RainSettings.AuttumRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.AuttumRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.AuttumRain.LightRain.SunSetColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.AuttumRain.LightRain.SunSetColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.AuttumRain.LightRain.SunSetColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.AuttumRain.rainTypePercentage && !(this.Weather.RainSettings.AuttumRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.AuttumRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.AuttumRain.HeavyRain.SunSetColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.AuttumRain.HeavyRain.SunSetColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.AuttumRain.HeavyRain.SunSetColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                // In winter the stop flags and the hidden sun again come before the type check.
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.WinterRain.rainPercentage && this.WinterTimeCheck)
                {
                    this.stopColors = true;
                    this.stopSunColor = true;
                    this.stopAmbient = true;
                    if (this.LightSettings.Sun != null)
                    {
                        this.LightSettings.Sun.SetActive(false);
                    }
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.WinterRain.rainTypePercentage && !(this.Weather.RainSettings.WinterRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.WinterRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.WinterRain.LightRain.SunSetColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.WinterRain.LightRain.SunSetColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.WinterRain.LightRain.SunSetColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.WinterRain.rainTypePercentage && !(this.Weather.RainSettings.WinterRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.WinterRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.WinterRain.HeavyRain.SunSetColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.WinterRain.HeavyRain.SunSetColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.WinterRain.HeavyRain.SunSetColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
            }
            this.timeLerp = 0f;
            this.timeLerpFog = 0f;
            this.timeLerpIntensity = 0f;
            this.timeLerpSunColors = 0f;
            this.timeLerpCloudsColors = 0f;
            this.timeLerpAmbientLight = 0f;
            this.timeLerpLightRain = 0f;
            this.timeLerpHeavyRain = 0f;
            this.timeLerpRain = 0f;
        }
        // Night runs from 21:30 until the sunrise block clears its flag at 7:45. During night
        // MoonTrajectory keeps sunFrac at 0, so the next sunrise starts the sun on the sunrise
        // helper.
        if (this.ActualTimeGame.hour == this.nightHour && this.ActualTimeGame.minutes >= this.nightMinutes || this.night)
        {
            this.sunRise = false;
            this.day = false;
            this.sunSet = false;
            this.night = true;
            if (this.timeLerp < 1f || this.timeLerp == 0f)
            {
                this.timeLerp += Time.deltaTime / this.ColorsOfTheDay.blendTimeColor;
            }
            if (this.timeLerpSunColors < 1f || this.timeLerpSunColors == 0f)
            {
                this.timeLerpSunColors += Time.deltaTime / this.LightSettings.LightColors.blendTimeColorLight;
            }
            if (this.timeLerpFog < 1f || this.timeLerpFog == 0f)
            {
                this.timeLerpFog += Time.deltaTime / this.FogSettings.ColorsFog.blendFog;
            }
            if (this.timeLerpIntensity < 1f || this.timeLerpIntensity == 0f)
            {
                this.timeLerpIntensity += Time.deltaTime / this.LightSettings.Intensities.blendTimeIntensity;
            }
            if (this.timeLerpAmbientLight < 1f || this.timeLerpAmbientLight == 0f)
            {
                this.timeLerpAmbientLight += Time.deltaTime / this.LightSettings.LightAmbientColors.blendTimeAmbientColor;
            }
            if (this.timeLerpCloudsColors < 1f || this.timeLerpCloudsColors == 0f)
            {
                this.timeLerpCloudsColors += Time.deltaTime / this.CloudSettings.blendTimeClouds;
            }
            if (this.timeLerpLightRain < 1f || this.timeLerpLightRain == 0f)
            {
                this.timeLerpLightRain += Time.deltaTime / this.Weather.RainSettings.blendTimeLightRain;
            }
            if (this.timeLerpHeavyRain < 1f || this.timeLerpHeavyRain == 0f)
            {
                this.timeLerpHeavyRain += Time.deltaTime / this.Weather.RainSettings.blendTimeHeavyRain;
            }
            // Night targets for the sky gradient, followed by fog, sun light, intensity, ambient
            // and clouds.
            if (!this.stopColors)
            {
                SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.ColorsOfTheDay.NightColors.nightColorTop, this.timeLerp);
                SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.ColorsOfTheDay.NightColors.nightColorBottom, this.timeLerp);
            }
            if (this.FogSettings.dinamicFog && !this.stopFog)
            {
                SkyProject.fogColor = RenderSettings.fogColor = Color.Lerp(SkyProject.fogColor, this.FogSettings.ColorsFog.NightFog, this.timeLerpFog);
            }
            if (this.LightSettings.Sun != null && this.LightSettings.dinamicLight && !this.stopSunColor)
            {
                this.LightSettings.Sun.GetComponent<Light>().color = Color.Lerp(this.LightSettings.Sun.GetComponent<Light>().color, this.LightSettings.LightColors.NightLight, this.timeLerpSunColors);
            }
            if (this.LightSettings.Sun != null && this.LightSettings.dinamicLight && !this.stopSunIntensity)
            {
                this.LightSettings.Sun.GetComponent<Light>().intensity = Mathf.Lerp(this.LightSettings.Sun.GetComponent<Light>().intensity, this.LightSettings.Intensities.nightIntensity, this.timeLerpIntensity);
            }
            if (this.LightSettings.dinamicAmbientLight && !this.stopAmbient)
            {
                RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.LightSettings.LightAmbientColors.NightAmbientColor, this.timeLerpAmbientLight);
            }
            if (this.CloudSettings.clouds != null && this.CloudSettings.cloudsInGame && !this.stopClouds)
            {
                this.CloudSettings.clouds.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(this.CloudSettings.clouds.GetComponent<Renderer>().material.GetColor("_TintColor"), this.CloudSettings.CloudsColors.NightCloudsColor, this.timeLerpCloudsColors));
            }
            this.oneTimeSunRise = false;
            this.oneTimeDay = false;
            this.oneTimeSunSet = false;
            // Night's first-step roll decides rain and temperature until the next sunrise rolls
            // again.
            if (!this.oneTimeNight)
            {
                weather.rainSettings.randomNumber = UnityEngine.Random.Range(0, 100);
                this.Weather.RainSettings.randomType = UnityEngine.Random.Range(0, 100);
                if (this.SpringTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.NightTemperatureSpring.minimumSpring, this.Temperature.SpringTemperature.NightTemperatureSpring.maximumSpring);
                }
                if (this.SummerTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.SpringTemperature.NightTemperatureSpring.minimumSpring, this.Temperature.SummerTemperature.NightTemperatureSummer.maximumSummer);
                }
                if (this.AuttumTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.AuttumTemperature.NightTemperatureAuttum.minimumAuttum, this.Temperature.AuttumTemperature.NightTemperatureAuttum.maximumAuttum);
                }
                if (this.WinterTimeCheck)
                {
                    this.Temperature.actualTemperature = UnityEngine.Random.Range(this.Temperature.WinterTemperature.NightTemperatureWinter.minimumWinter, this.Temperature.WinterTemperature.NightTemperatureWinter.maximumWinter);
                }
                this.oneTimeNight = true;
            }
            // No-rain branch for night.
            if (this.Weather.weatherInGame && this.Weather.RainSettings.rainInGame && this.Weather.RainSettings.rain != null)
            {
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.SpringRain.rainPercentage && this.SpringTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.SummerRain.rainPercentage && this.SummerTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.AuttumRain.rainPercentage && this.AuttumTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber > this.Weather.RainSettings.WinterRain.rainPercentage && this.WinterTimeCheck)
                {
                    ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate, 0f, Time.time);
                    this.stopColors = false;
                    this.stopSunColor = false;
                    this.stopAmbient = false;
                }
            }
            if (this.timeLerpRain < 1f || this.timeLerpRain == 0f)
            {
                this.timeLerpRain += Time.deltaTime / this.Weather.RainSettings.SpringRain.HeavyRain.rainFade;
            }
            // Rain branch for night. It uses each rain type's NightColorsRain targets.
            if (this.Weather.weatherInGame && this.Weather.RainSettings.rainInGame && this.Weather.RainSettings.rain != null)
            {
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.SpringRain.rainPercentage && this.SpringTimeCheck)
                {
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.SpringRain.rainTypePercentage && !(this.Weather.RainSettings.SpringRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SpringRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SpringRain.LightRain.NightColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SpringRain.LightRain.NightColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SpringRain.LightRain.NightColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.SpringRain.rainTypePercentage && !(this.Weather.RainSettings.SpringRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SpringRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SpringRain.HeavyRain.NightColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SpringRain.HeavyRain.NightColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SpringRain.HeavyRain.NightColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.SummerRain.rainPercentage && this.SummerTimeCheck)
                {
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.SummerRain.rainTypePercentage && !(this.Weather.RainSettings.SummerRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SummerRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SummerRain.LightRain.NightColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SummerRain.LightRain.NightColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SummerRain.LightRain.NightColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.SummerRain.rainTypePercentage && !(this.Weather.RainSettings.SummerRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.SummerRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.SummerRain.HeavyRain.NightColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.SummerRain.HeavyRain.NightColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.SummerRain.HeavyRain.NightColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.AuttumRain.rainPercentage && this.AuttumTimeCheck)
                {
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.AuttumRain.rainTypePercentage && !(this.Weather.RainSettings.AuttumRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.AuttumRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.AuttumRain.LightRain.NightColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.AuttumRain.LightRain.NightColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.AuttumRain.LightRain.NightColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.AuttumRain.rainTypePercentage && !(this.Weather.RainSettings.AuttumRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.AuttumRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.AuttumRain.HeavyRain.NightColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.AuttumRain.HeavyRain.NightColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.AuttumRain.HeavyRain.NightColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
                // Winter night follows the same order as the other winter blocks: stop flags and
                // hidden sun first, then the type check.
                if (0 <= weather.rainSettings.randomNumber && weather.rainSettings.randomNumber <= this.Weather.RainSettings.WinterRain.rainPercentage && this.WinterTimeCheck)
                {
                    this.stopColors = true;
                    this.stopSunColor = true;
                    this.stopAmbient = true;
                    if (this.LightSettings.Sun != null)
                    {
                        this.LightSettings.Sun.SetActive(false);
                    }
                    if (this.Weather.RainSettings.randomType > this.Weather.RainSettings.WinterRain.rainTypePercentage && !(this.Weather.RainSettings.WinterRain.LightRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.WinterRain.LightRain.maximumTemperature || SkyProject.rainlight)
                    {
                        SkyProject.rainheavy = false;
                        SkyProject.rainlight = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 800f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.WinterRain.LightRain.NightColorsRain.topColor, this.timeLerpLightRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.WinterRain.LightRain.NightColorsRain.bottomColor, this.timeLerpLightRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.WinterRain.LightRain.NightColorsRain.ambientColor, this.timeLerpLightRain);
                    }
                    if (this.Weather.RainSettings.randomType < this.Weather.RainSettings.WinterRain.rainTypePercentage && !(this.Weather.RainSettings.WinterRain.HeavyRain.minimumTemperature > this.Temperature.actualTemperature) && this.Temperature.actualTemperature < this.Weather.RainSettings.WinterRain.HeavyRain.maximumTemperature || SkyProject.rainheavy)
                    {
                        this.stopColors = true;
                        this.stopSunColor = true;
                        this.stopAmbient = true;
                        if (this.LightSettings.Sun != null)
                        {
                            this.LightSettings.Sun.SetActive(false);
                        }
                        SkyProject.rainlight = false;
                        SkyProject.rainheavy = true;
                        ((ParticleSystem)this.Weather.RainSettings.rain.GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.Lerp(0f, 2000f, Time.time);
                        SkyProject.topColor = Color.Lerp(SkyProject.topColor, this.Weather.RainSettings.WinterRain.HeavyRain.NightColorsRain.topColor, this.timeLerpHeavyRain);
                        SkyProject.bottomColor = Color.Lerp(SkyProject.bottomColor, this.Weather.RainSettings.WinterRain.HeavyRain.NightColorsRain.bottomColor, this.timeLerpHeavyRain);
                        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, this.Weather.RainSettings.WinterRain.HeavyRain.NightColorsRain.ambientColor, this.timeLerpHeavyRain);
                    }
                }
            }
            // Factors are zeroed for the next step.
            this.timeLerp = 0f;
            this.timeLerpFog = 0f;
            this.timeLerpIntensity = 0f;
            this.timeLerpSunColors = 0f;
            this.timeLerpCloudsColors = 0f;
            this.timeLerpAmbientLight = 0f;
            this.timeLerpLightRain = 0f;
            this.timeLerpHeavyRain = 0f;
            this.timeLerpRain = 0f;
        }
        // While stopSunColor is true the sun keeps its current active state, so a Sun hidden by
        // rain stays hidden until a no-rain roll clears the flag.
        if (this.LightSettings.Sun != null && !this.stopSunColor)
        {
            this.LightSettings.Sun.SetActive(true);
        }
    }

    /// <summary>
    /// Paints the dome's vertical gradient on every step by giving each vertex a color between
    /// topColor and bottomColor based on its UV v coordinate. Color.Lerp clamps t, so v at or below
    /// 0.1 gives pure topColor, v = 0.6 gives the halfway color, and v = 1 goes 0.9 of the way to
    /// bottomColor.
    /// </summary>
    public virtual void MeshColors()
    {
        // This edits sharedMesh, so every object that uses the same mesh asset shows these colors.
        // The object must have a MeshFilter.
        Mesh mesh = this.GetComponent<MeshFilter>().sharedMesh;
        Vector2[] uvs = mesh.uv;
        Color[] colors = new Color[uvs.Length];
        for (int i = 0; i < uvs.Length; i++)
        {
            // Subtracting 0.1 shifts the gradient down by a tenth of the UV range, so the lowest
            // band of the dome is a solid topColor.
            colors[i] = Color.Lerp(SkyProject.topColor, SkyProject.bottomColor, uvs[i].y - 0.1f);
        }
        // Assigning the whole array sets one color per UV entry, which matches the vertex count
        // when the mesh has a UV for every vertex.
        mesh.colors = colors;
    }

    /// <summary>
    /// Applies a season's terrain look when the calendar reaches that season's start month and day,
    /// and records the season in the TimeCheck flags that SkyPhases reads. Each season's latch
    /// limits the work to one pass during its whole start day. Nothing happens while seasonsInGame
    /// is off. Without an active terrain, the flags and splash still change but the terrain edits
    /// are skipped.
    /// </summary>
    public virtual void SeasonsGame()
    {
        // The prototype arrays are read from the active terrain on every call, even when no season
        // starts. They stay null without a terrain, which is why each edit below sits under the
        // same terrain check.
        DetailPrototype[] details = null;
        SplatPrototype[] splats = null;
        TreePrototype[] trees = null;
        if (Terrain.activeTerrain != null)
        {
            details = Terrain.activeTerrain.terrainData.detailPrototypes;
            splats = Terrain.activeTerrain.terrainData.splatPrototypes;
            trees = Terrain.activeTerrain.terrainData.treePrototypes;
        }
        // All four season tests run on every call, so if two seasons share a start date, the one
        // tested later decides the flags and the final terrain look.
        if (this.Seasons.seasonsInGame)
        {
            // The match is exact on both month and day, so a season whose start month is outside 0
            // to 12 or whose start day is outside 0 to 30 never starts.
            if (this.ActualTimeGame.month == this.Seasons.Spring.springMonth && this.ActualTimeGame.days == this.Seasons.Spring.springDay)
            {
                this.oneTimeSummer = false;
                this.oneTimeAuttum = false;
                this.oneTimeWinter = false;
                // The latch stays set for the rest of the start day. It is cleared only when
                // another season's start day is reached.
                if (!this.oneTimeSpring)
                {
                    this.oneTimeSpring = true;
                    this.SpringTimeCheck = true;
                    this.SummerTimeCheck = false;
                    this.AuttumTimeCheck = false;
                    this.WinterTimeCheck = false;
                    // Enabling the splash lets SplashUpdate fade it in over the following steps.
                    if (this.SplashScreens.SplashScreensInGame)
                    {
                        this.SplashScreens.SplashTextures.springSplash.GetComponent<GUITexture>().enabled = true;
                    }
                    if (Terrain.activeTerrain != null)
                    {
                        // Only the first five detail prototypes are recolored, each only if it
                        // exists. Further grass layers keep their current colors.
                        if (details.Length > 0)
                        {
                            details[0].healthyColor = this.Seasons.Spring.grassColorHealthySpring;
                            details[0].dryColor = this.Seasons.Spring.grassColorDrySpring;
                        }
                        if (details.Length > 1)
                        {
                            details[1].healthyColor = this.Seasons.Spring.grassColorHealthySpring;
                            details[1].dryColor = this.Seasons.Spring.grassColorDrySpring;
                        }
                        if (details.Length > 2)
                        {
                            details[2].healthyColor = this.Seasons.Spring.grassColorHealthySpring;
                            details[2].dryColor = this.Seasons.Spring.grassColorDrySpring;
                        }
                        if (details.Length > 3)
                        {
                            details[3].healthyColor = this.Seasons.Spring.grassColorHealthySpring;
                            details[3].dryColor = this.Seasons.Spring.grassColorDrySpring;
                        }
                        if (details.Length > 4)
                        {
                            details[4].healthyColor = this.Seasons.Spring.grassColorHealthySpring;
                            details[4].dryColor = this.Seasons.Spring.grassColorDrySpring;
                        }
                        // Season texture i replaces terrain splat i, and a null entry keeps the
                        // current texture. The season list must not be longer than the terrain's
                        // splat list.
                        for (int i = 0; i < this.Seasons.Spring.springTexturesSeason.texturesSpring.Length; i++) if (this.Seasons.Spring.springTexturesSeason.texturesSpring[i] != null) splats[i].texture = this.Seasons.Spring.springTexturesSeason.texturesSpring[i];
                        // Tree prefabs follow the same index rule: entry i replaces tree prototype
                        // i, and null entries are skipped.
                        for (int i = 0; i < this.Seasons.Spring.springTrees.treesSpring.Length; i++) if (this.Seasons.Spring.springTrees.treesSpring[i] != null) trees[i].prefab = this.Seasons.Spring.springTrees.treesSpring[i];
                        // The edited arrays are assigned back to the terrain data, which applies
                        // them to the terrain.
                        Terrain.activeTerrain.terrainData.detailPrototypes = details;
                        Terrain.activeTerrain.terrainData.splatPrototypes = splats;
                        Terrain.activeTerrain.terrainData.treePrototypes = trees;
                    }
                }
            }
            // Summer goes through the same steps with its own grass colors, textures and trees.
            if (this.ActualTimeGame.month == this.Seasons.Summer.summerMonth && this.ActualTimeGame.days == this.Seasons.Summer.summerDay)
            {
                this.oneTimeSpring = false;
                this.oneTimeAuttum = false;
                this.oneTimeWinter = false;
                if (!this.oneTimeSummer)
                {
                    this.oneTimeSummer = true;
                    this.SpringTimeCheck = false;
                    this.SummerTimeCheck = true;
                    this.AuttumTimeCheck = false;
                    this.WinterTimeCheck = false;
                    if (this.SplashScreens.SplashScreensInGame)
                    {
                        this.SplashScreens.SplashTextures.summerSplash.GetComponent<GUITexture>().enabled = true;
                    }
                    if (Terrain.activeTerrain != null)
                    {
                        if (details.Length > 0)
                        {
                            details[0].healthyColor = this.Seasons.Summer.grassColorHealthySummer;
                            details[0].dryColor = this.Seasons.Summer.grassColorHealthySummer;
                        }
                        if (details.Length > 1)
                        {
                            details[1].healthyColor = this.Seasons.Summer.grassColorHealthySummer;
                            details[1].dryColor = this.Seasons.Summer.grassColorHealthySummer;
                        }
                        if (details.Length > 2)
                        {
                            details[2].healthyColor = this.Seasons.Summer.grassColorHealthySummer;
                            details[2].dryColor = this.Seasons.Summer.grassColorHealthySummer;
                        }
                        if (details.Length > 3)
                        {
                            details[3].healthyColor = this.Seasons.Summer.grassColorHealthySummer;
                            details[3].dryColor = this.Seasons.Summer.grassColorHealthySummer;
                        }
                        if (details.Length > 4)
                        {
                            details[4].healthyColor = this.Seasons.Summer.grassColorHealthySummer;
                            details[4].dryColor = this.Seasons.Summer.grassColorHealthySummer;
                        }
                        for (int i = 0; i < this.Seasons.Summer.summerTexturesSeason.texturesSummer.Length; i++) if (this.Seasons.Summer.summerTexturesSeason.texturesSummer[i] != null) splats[i].texture = this.Seasons.Summer.summerTexturesSeason.texturesSummer[i];
                        for (int i = 0; i < this.Seasons.Summer.summerTrees.treesSummer.Length; i++) if (this.Seasons.Summer.summerTrees.treesSummer[i] != null) trees[i].prefab = this.Seasons.Summer.summerTrees.treesSummer[i];
                        Terrain.activeTerrain.terrainData.detailPrototypes = details;
                        Terrain.activeTerrain.terrainData.splatPrototypes = splats;
                        Terrain.activeTerrain.terrainData.treePrototypes = trees;
                    }
                }
            }
            // Autumn goes through the same steps with its own grass colors, textures and trees.
            if (this.ActualTimeGame.month == this.Seasons.Auttum.auttumMonth && this.ActualTimeGame.days == this.Seasons.Auttum.auttumDay)
            {
                this.oneTimeSpring = false;
                this.oneTimeSummer = false;
                this.oneTimeWinter = false;
                if (!this.oneTimeAuttum)
                {
                    this.oneTimeAuttum = true;
                    this.SpringTimeCheck = false;
                    this.SummerTimeCheck = false;
                    this.AuttumTimeCheck = true;
                    this.WinterTimeCheck = false;
                    if (this.SplashScreens.SplashScreensInGame)
                    {
                        this.SplashScreens.SplashTextures.auttumSplash.GetComponent<GUITexture>().enabled = true;
                    }
                    if (Terrain.activeTerrain != null)
                    {
                        if (details.Length > 0)
                        {
                            details[0].healthyColor = this.Seasons.Auttum.grassColorHealthyAuttum;
                            details[0].dryColor = this.Seasons.Auttum.grassColorHealthyAuttum;
                        }
                        if (details.Length > 1)
                        {
                            details[1].healthyColor = this.Seasons.Auttum.grassColorHealthyAuttum;
                            details[1].dryColor = this.Seasons.Auttum.grassColorHealthyAuttum;
                        }
                        if (details.Length > 2)
                        {
                            details[2].healthyColor = this.Seasons.Auttum.grassColorHealthyAuttum;
                            details[2].dryColor = this.Seasons.Auttum.grassColorDryAuttum;
                        }
                        if (details.Length > 3)
                        {
                            details[3].healthyColor = this.Seasons.Auttum.grassColorHealthyAuttum;
                            details[3].dryColor = this.Seasons.Auttum.grassColorHealthyAuttum;
                        }
                        if (details.Length > 4)
                        {
                            details[4].healthyColor = this.Seasons.Auttum.grassColorHealthyAuttum;
                            details[4].dryColor = this.Seasons.Auttum.grassColorHealthyAuttum;
                        }
                        for (int i = 0; i < this.Seasons.Auttum.auttumTexturesSeason.texturesAuttum.Length; i++) if (this.Seasons.Auttum.auttumTexturesSeason.texturesAuttum[i] != null) splats[i].texture = this.Seasons.Auttum.auttumTexturesSeason.texturesAuttum[i];
                        for (int i = 0; i < this.Seasons.Auttum.auttumTrees.treesAuttum.Length; i++) if (this.Seasons.Auttum.auttumTrees.treesAuttum[i] != null) trees[i].prefab = this.Seasons.Auttum.auttumTrees.treesAuttum[i];
                        Terrain.activeTerrain.terrainData.detailPrototypes = details;
                        Terrain.activeTerrain.terrainData.splatPrototypes = splats;
                        Terrain.activeTerrain.terrainData.treePrototypes = trees;
                    }
                }
            }
            // Winter goes through the same steps with its own grass colors, textures and trees.
            if (this.ActualTimeGame.month == this.Seasons.Winter.winterMonth && this.ActualTimeGame.days == this.Seasons.Winter.winterDay)
            {
                this.oneTimeSpring = false;
                this.oneTimeSummer = false;
                this.oneTimeAuttum = false;
                if (!this.oneTimeWinter)
                {
                    this.oneTimeWinter = true;
                    this.SpringTimeCheck = false;
                    this.SummerTimeCheck = false;
                    this.AuttumTimeCheck = false;
                    this.WinterTimeCheck = true;
                    if (this.SplashScreens.SplashScreensInGame)
                    {
                        this.SplashScreens.SplashTextures.winterSplash.GetComponent<GUITexture>().enabled = true;
                    }
                    if (Terrain.activeTerrain != null)
                    {
                        if (details.Length > 0)
                        {
                            details[0].healthyColor = this.Seasons.Winter.grassColorHealthyWinter;
                            details[0].dryColor = this.Seasons.Winter.grassColorHealthyWinter;
                        }
                        if (details.Length > 1)
                        {
                            details[1].healthyColor = this.Seasons.Winter.grassColorHealthyWinter;
                            details[1].dryColor = this.Seasons.Winter.grassColorHealthyWinter;
                        }
                        if (details.Length > 2)
                        {
                            details[2].healthyColor = this.Seasons.Winter.grassColorHealthyWinter;
                            details[2].dryColor = this.Seasons.Winter.grassColorDryWinter;
                        }
                        if (details.Length > 3)
                        {
                            details[3].healthyColor = this.Seasons.Winter.grassColorHealthyWinter;
                            details[3].dryColor = this.Seasons.Winter.grassColorHealthyWinter;
                        }
                        if (details.Length > 4)
                        {
                            details[4].healthyColor = this.Seasons.Winter.grassColorHealthyWinter;
                            details[4].dryColor = this.Seasons.Winter.grassColorHealthyWinter;
                        }
                        for (int i = 0; i < this.Seasons.Winter.winterTexturesSeason.texturesWinter.Length; i++) if (this.Seasons.Winter.winterTexturesSeason.texturesWinter[i] != null) splats[i].texture = this.Seasons.Winter.winterTexturesSeason.texturesWinter[i];
                        for (int i = 0; i < this.Seasons.Winter.winterTrees.treesWinter.Length; i++) if (this.Seasons.Winter.winterTrees.treesWinter[i] != null) trees[i].prefab = this.Seasons.Winter.winterTrees.treesWinter[i];
                        Terrain.activeTerrain.terrainData.detailPrototypes = details;
                        Terrain.activeTerrain.terrainData.splatPrototypes = splats;
                        Terrain.activeTerrain.terrainData.treePrototypes = trees;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fades the enabled season splash in, holds it, then fades it out by easing the shared alpha.
    /// Fade-in eases alpha toward 1 by fadeInTime times deltaTime per step. Once alpha reaches 0.5,
    /// a run waits waitTime seconds and switches to fade-out, which eases toward -0.5 until alpha
    /// crosses 0; the splash is then disabled and the state reset. Example: with fadeInTime 1 and a
    /// 0.02 s step, alpha reaches 0.5 after about 35 steps.
    /// </summary>
    public virtual IEnumerator SplashUpdate()
    {
        if (this.SplashScreens.SplashScreensInGame)
        {
            // Each season has its own block, but alpha and Lerping are shared, so if two splashes
            // are enabled at once they drive the same fade.
            if (this.SplashScreens.SplashTextures.springSplash.GetComponent<GUITexture>().enabled)
            {
                if (this.Lerping)
                {
                    // The factor is a per-step fraction of the remaining gap, not a duration:
                    // fadeInTime 1 at a 0.02 s step closes 2% of the distance to 1 on each step.
                    this.alpha = Mathf.Lerp(this.alpha, 1f, this.SplashScreens.fadeInTime * Time.deltaTime);
                    // The splash is tinted grey at 0.4 on each channel, and only its alpha
                    // changes.
                    this.SplashScreens.SplashTextures.springSplash.GetComponent<GUITexture>().color = new Color(0.4f, 0.4f, 0.4f, this.alpha);
                }
                // The yield suspends only this run. Fresh runs started by FixedUpdate keep fading
                // in while it waits, because Lerping stays true until a waiting run resumes.
                if (!(this.alpha < 0.5f) )
                {
                    yield return new WaitForSeconds(this.SplashScreens.waitTime);
                    this.Lerping = false;
                }
                if (!this.Lerping)
                {
                    // A target of -0.5 lets alpha reach 0 in a finite number of steps; easing
                    // toward 0 itself would only approach it.
                    this.alpha = Mathf.Lerp(this.alpha, -0.5f, this.SplashScreens.fadeOutTime * Time.deltaTime);
                    this.SplashScreens.SplashTextures.springSplash.GetComponent<GUITexture>().color = new Color(0.4f, 0.4f, 0.4f, this.alpha);
                }
                // Once alpha has crossed 0 during fade-out, the splash is disabled and alpha and
                // Lerping are reset, ready for the next season's splash.
                if (!(this.alpha > 0) && !this.Lerping)
                {
                    this.SplashScreens.SplashTextures.springSplash.GetComponent<GUITexture>().enabled = false;
                    this.alpha = 0f;
                    this.Lerping = true;
                }
            }
            // Summer splash, with the same fade steps and shared state as spring.
            if (this.SplashScreens.SplashTextures.summerSplash.GetComponent<GUITexture>().enabled)
            {
                if (this.Lerping)
                {
                    this.alpha = Mathf.Lerp(this.alpha, 1f, this.SplashScreens.fadeInTime * Time.deltaTime);
                    this.SplashScreens.SplashTextures.summerSplash.GetComponent<GUITexture>().color = new Color(0.4f, 0.4f, 0.4f, this.alpha);
                }
                if (!(this.alpha < 0.5f) )
                {
                    yield return new WaitForSeconds(this.SplashScreens.waitTime);
                    this.Lerping = false;
                }
                if (!this.Lerping)
                {
                    this.alpha = Mathf.Lerp(this.alpha, -0.5f, this.SplashScreens.fadeOutTime * Time.deltaTime);
                    this.SplashScreens.SplashTextures.summerSplash.GetComponent<GUITexture>().color = new Color(0.4f, 0.4f, 0.4f, this.alpha);
                }
                if (!(this.alpha > 0) && !this.Lerping)
                {
                    this.SplashScreens.SplashTextures.summerSplash.GetComponent<GUITexture>().enabled = false;
                    this.alpha = 0f;
                    this.Lerping = true;
                }
            }
            if (this.SplashScreens.SplashTextures.auttumSplash.GetComponent<GUITexture>().enabled)
            {
                if (this.Lerping)
                {
                    this.alpha = Mathf.Lerp(this.alpha, 1f, this.SplashScreens.fadeInTime * Time.deltaTime);
                    this.SplashScreens.SplashTextures.auttumSplash.GetComponent<GUITexture>().color = new Color(0.4f, 0.4f, 0.4f, this.alpha);
                }
                if (!(this.alpha < 0.5f))
                {
                    yield return new WaitForSeconds(this.SplashScreens.waitTime);
                    this.Lerping = false;
                }
                if (!this.Lerping)
                {
                    this.alpha = Mathf.Lerp(this.alpha, -0.5f, this.SplashScreens.fadeOutTime * Time.deltaTime);
                    this.SplashScreens.SplashTextures.auttumSplash.GetComponent<GUITexture>().color = new Color(0.4f, 0.4f, 0.4f, this.alpha);
                }
                if (!(this.alpha > 0) && !this.Lerping)
                {
                    this.SplashScreens.SplashTextures.auttumSplash.GetComponent<GUITexture>().enabled = false;
                    this.alpha = 0f;
                    this.Lerping = true;
                }
            }
            if (this.SplashScreens.SplashTextures.winterSplash.GetComponent<GUITexture>().enabled)
            {
                if (this.Lerping)
                {
                    this.alpha = Mathf.Lerp(this.alpha, 1f, this.SplashScreens.fadeInTime * Time.deltaTime);
                    this.SplashScreens.SplashTextures.winterSplash.GetComponent<GUITexture>().color = new Color(0.4f, 0.4f, 0.4f, this.alpha);
                }
                if (!(this.alpha < 0.5f) )
                {
                    yield return new WaitForSeconds(this.SplashScreens.waitTime);
                    this.Lerping = false;
                }
                if (!this.Lerping)
                {
                    this.alpha = Mathf.Lerp(this.alpha, -0.5f, this.SplashScreens.fadeOutTime * Time.deltaTime);
                    this.SplashScreens.SplashTextures.winterSplash.GetComponent<GUITexture>().color = new Color(0.4f, 0.4f, 0.4f, this.alpha);
                }
                if (!(this.alpha > 0) && !this.Lerping)
                {
                    this.SplashScreens.SplashTextures.winterSplash.GetComponent<GUITexture>().enabled = false;
                    this.alpha = 0f;
                    this.Lerping = true;
                }
            }
        }
    }

    /// <summary>
    /// Moves the Sun along the arc from the sunrise helper to the sunset helper during sunrise, day
    /// and sunset, and hides the Moon. Nothing moves unless a Sun is assigned and dinamicLight is
    /// on.
    /// </summary>
    public virtual void SunTrajectory()
    {
        // The flags come from the previous step's SkyPhases, because FixedUpdate calls this method
        // first.
        if (this.sunRise || this.day || this.sunSet)
        {
            // moonFrac is reset while the sun is up, so each night the moon starts again on the
            // sunrise helper.
            this.moonFrac = 0f;
            if (this.LightSettings.Sun != null && this.LightSettings.dinamicLight)
            {
                if (this.LightSettings.Moon != null)
                {
                    this.LightSettings.Moon.SetActive(false);
                }
                // sunFrac grows by deltaTime times timeSpeed divided by divTime. With timeSpeed
                // 100, divTime 52000 and a 0.02 s step, that adds about 0.0000385 per step, so a
                // full arc from 0 takes 26000 steps.
                this.sunFrac += Time.deltaTime * (this.ActualTimeGame.timeSpeed / this.divTime);
                // The arc centre is the midpoint of the helpers, lowered by 0.1. This gives both
                // offsets a small upward part, so the shortest rotation between them passes
                // overhead. With helpers at x = -100 and x = 100 on y = 0, the offsets are (-100,
                // 0.1, 0) and (100, 0.1, 0), and sunFrac 0.5 puts the sun at (0, 99.9, 0).
                Vector3 center = (this.GeneralSettings.Helpers.sunrise.position + this.GeneralSettings.Helpers.sunset.position) * 0.5f;
                center = new Vector3(center.x, center.y - 0.1f, center.z);
                Vector3 riseRelCenter = this.GeneralSettings.Helpers.sunrise.position - center;
                Vector3 setRelCenter = this.GeneralSettings.Helpers.sunset.position - center;
                // Vector3.Slerp clamps t to 0..1, so once sunFrac passes 1 the sun stays at the
                // sunset helper. Interpolation is relative to the centre, which is then added
                // back.
                this.LightSettings.Sun.transform.position = Vector3.Slerp(riseRelCenter, setRelCenter, this.sunFrac);
                this.LightSettings.Sun.transform.position = this.LightSettings.Sun.transform.position + center;
            }
        }
    }

    /// <summary>
    /// Night counterpart of SunTrajectory. It zeroes sunFrac, shows the Moon when one is assigned
    /// and moonInGame is on, and moves it along the same arc from the sunrise helper to the sunset
    /// helper.
    /// </summary>
    public virtual void MoonTrajectory()
    {
        if (this.night)
        {
            this.sunFrac = 0f;
            // Without a Moon or with moonInGame off, only the sunFrac reset happens at night.
            if (this.LightSettings.Moon != null && this.LightSettings.moonInGame)
            {
                this.LightSettings.Moon.SetActive(true);
                // The moon uses a fixed divisor of 24000 instead of divTime. At timeSpeed 100 and
                // a 0.02 s step it crosses the arc in 12000 steps.
                this.moonFrac += Time.deltaTime * (this.ActualTimeGame.timeSpeed / 24000f);
                Vector3 center = (this.GeneralSettings.Helpers.sunrise.position + this.GeneralSettings.Helpers.sunset.position) * 0.5f;
                center = new Vector3(center.x, center.y - 0.1f, center.z);
                Vector3 riseRelCenter = this.GeneralSettings.Helpers.sunrise.position - center;
                Vector3 setRelCenter = this.GeneralSettings.Helpers.sunset.position - center;
                this.LightSettings.Moon.transform.position = Vector3.Slerp(riseRelCenter, setRelCenter, this.moonFrac);
                this.LightSettings.Moon.transform.position = this.LightSettings.Moon.transform.position + center;
            }
        }
    }

    /// <summary>
    /// Eases the sun sprite and its horizon glow toward the twilight, day or night tints chosen by
    /// the phase flags. Before any phase has started, no flag is set and the tints are left alone.
    /// </summary>
    public virtual void Fades()
    {
        // timeLerpSun gets one step's deltaTime and is cleared at the end, so at a 0.02 s step
        // each call closes 2% of the gap. During sunrise SkyPhases adds deltaTime after this
        // method clears it, so the next call starts from one step's time and uses 4%.
        if (this.timeLerpSun < 1f || this.timeLerpSun == 0f)
        {
            this.timeLerpSun += Time.deltaTime;
        }
        // Sunrise and sunset share the same twilight tints.
        if (this.sunRise || this.sunSet)
        {
            this.sunTex.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor"), this.sunTwilightColor, this.timeLerpSun));
            this.sunHorizonTex.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor"), this.sunHorizonTwilightColor, this.timeLerpSun));
        }
        // Day fades the sun sprite toward alpha 0.8 and the horizon glow toward transparent.
        if (this.day)
        {
            this.sunTex.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor"), this.sunDayColor, this.timeLerpSun));
            this.sunHorizonTex.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor"), this.sunHorizonDayColor, this.timeLerpSun));
        }
        // Night fades both sprites toward transparent while keeping their RGB.
        if (this.night)
        {
            this.sunTex.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(this.sunTex.GetComponent<Renderer>().material.GetColor("_TintColor"), this.sunNightColor, this.timeLerpSun));
            this.sunHorizonTex.GetComponent<Renderer>().material.SetColor("_TintColor", Color.Lerp(this.sunHorizonTex.GetComponent<Renderer>().material.GetColor("_TintColor"), this.sunHorizonNightColor, this.timeLerpSun));
        }
        // Clearing here gives the next call a fresh one-step factor.
        this.timeLerpSun = 0f;
    }

    /// <summary>
    /// Start-up checks, called first in Awake. They only write log messages and do not stop setup,
    /// so a missing helper, Sun or Moon still causes a failure later where it is used.
    /// </summary>
    public virtual void Helpers()
    {
        if (this.LightSettings.Moon == null && this.LightSettings.moonInGame)
        {
            Debug.Log("You need to setup a [Moon] in SkySphere Manager!");
        }
        if (this.LightSettings.dinamicLight && this.LightSettings.Sun == null)
        {
            Debug.Log("You need to setup a [Sun] in SkySphere Manager!");
        }
        // The sunrise and sunset helpers are read every step by the arc methods and have no null
        // checks there, so these two messages are the only notice of a missing helper.
        if (this.GeneralSettings.Helpers.sunrise == null)
        {
            Debug.Log("Critic!: You need to set up a [sunrise helper], if you don't know, put the prefab of SkySphere again");
        }
        if (this.GeneralSettings.Helpers.sunset == null)
        {
            Debug.Log("Critic!: You need to set up a [sunset helper], if you don't know, put the prefab of SkySphere again");
        }
        // Dynamic fog colors and settings have no visible effect while fog is off in Render
        // Settings, which is what this message reports.
        if (!RenderSettings.fog && this.FogSettings.dinamicFog)
        {
            Debug.Log("You checked dinamic fog, but you didn't check fog in Render Settings!");
        }
        if (this.CloudSettings.clouds == null && this.CloudSettings.cloudsInGame)
        {
            Debug.Log("You need to setup [Clouds]");
        }
    }

    /// <summary>
    /// Clears the static instance on quit, so instance stays null until Main runs again.
    /// </summary>
    public virtual void OnApplicationQuit()
    {
        instance = null;
    }
}
