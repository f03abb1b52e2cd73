/*
 * Builds a video-browsing screen in Unity. Start fills the shown texts for the chosen language,
 * builds five channels of videos with thumbnails and streaming URLs, sorts them and creates one
 * list item per video under GridWithContent. Tapping an item opens the shared player or, when a
 * player already exists, a dialog that either plays the video now or appends it to the toPlayList
 * queue. One player instance is reused: playVideo streams a URL, and EndReached and next walk the
 * queue by listIndex. The flags playerExists, fsscreenBool and ChannelShowing are shared by most
 * handlers, and Update turns keys or swipes into coroutines that clear the queue and remove the
 * player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using System.Collections;
using GoogleMobileAds.Api;

/// <summary>
/// Every public GameObject and Sprite field below is read in Start, showPlayer or showChannel
/// without a null check, so each must be assigned in the inspector before the scene runs.
/// </summary>
public class godTube : MonoBehaviour
{
    /// <summary>
    /// One entry per video, pairing it with its owning channel, so the home list can be sorted
    /// across all channels and still show each video's channel name and image.
    /// </summary>
    private List<videoChannelCombinedObjects> combinedList;
    /// <summary>
    /// The five channels built in Start. Each holds one of the per-channel video lists below as its
    /// VideoList.
    /// </summary>
    private List<godTubeChannelObjects> channels;

    /// <summary>
    /// Per-channel video lists filled in Start and handed to the channel objects, which keep them
    /// as their VideoList.
    /// </summary>
    private List<VideoObjects> gpvideos;
    private List<VideoObjects> gowasuvideos;
    private List<VideoObjects> jacovideos;
    private List<VideoObjects> roshivideos;
    private List<VideoObjects> sorbetvideos;
    /// <summary>
    /// Queue of videos the user added through the dialog. listIndex points at the next entry to
    /// play, and the swipe coroutines clear it.
    /// </summary>
    private List<VideoObjects> toPlayList;
    /// <summary>
    /// Created and loaded once in Start by RequestInterstitial, and shown by showAd only when it
    /// has finished loading.
    /// </summary>
    private InterstitialAd interstitial;
    /// <summary>
    /// Set by swipeVideo and consumed in the same frame by Update, which clears both flags before
    /// starting a swipe coroutine.
    /// </summary>
    private bool turnLeft;
    private bool turnRight;
    /// <summary>
    /// Video thumbnails passed into the VideoObjects built in Start, which show them in the list
    /// items and channel views.
    /// </summary>
    public Sprite godgokuthumbnail;
    public Sprite enterribrianne;
    public Sprite creatingthestage;
    public Sprite u9erased;
    public Sprite u10erased;
    public Sprite thegodsplot;
    public Sprite thekaismeet;

    public Sprite thedance;
    public Sprite zamasutriestokillme;

    public Sprite jacowarns;
    public Sprite jacodance;
    public Sprite jacokicksass;
    public Sprite jacosuperspeed;
    public Sprite jacosecretupload;
    public Sprite kingofeverything;
    public Sprite meetingzunosama;
    public Sprite spaceanthem;
    public Sprite capturegeppuman;

    public Sprite roshiultimatetraining;
    public Sprite originalkamehameha;
    public Sprite maxkamehameha;
    public Sprite u7tactics;
    public Sprite hescoming;
    public Sprite ultrainstinct;

    public Sprite friezaevilplan;
    public Sprite friezaevil;
    public Sprite goldenfrieza;
    public Sprite resurectedfrieza;

    /// <summary>
    /// Per-channel avatar and banner images passed to the channel objects. The avatar also serves
    /// as the tappable channel image on every list item.
    /// </summary>
    public Sprite gowasuchannelSprite;
    public Sprite gowasubannerSprite;
    public Sprite gpchannelSprite;
    public Sprite gpbannerSprite;
    public Sprite jacochannelSprite;
    public Sprite jacobannerSprite;
    public Sprite roshichannelSprite;
    public Sprite roshibannerSprite;
    public Sprite sorbetbannerSprite;
    public Sprite sorbetchannelSprite;

    /// <summary>
    /// Player control icons. The play button shows play while paused and pause while playing,
    /// replay when the queue ends, fullscreen while docked and xtfullscreen while full size.
    /// </summary>
    public Sprite play;
    public Sprite pause;
    public Sprite forward;
    public Sprite rewind;
    public Sprite replay;
    public Sprite fullscreen;
    public Sprite xtfullscreen;

    /// <summary>
    /// Prefab for one list row. Its direct children are found by tag (vidtitle, viddescript,
    /// uploadtime, thumbnail, channelimage), so renaming a tag in the prefab silently leaves that
    /// field blank.
    /// </summary>
    public GameObject listItem;
    /// <summary>
    /// Player prefab. Controls are looked up among its grandchildren by tag, and one instance at a
    /// time is kept in instantiatedPlayer.
    /// </summary>
    public GameObject videoPlayer;
    public GameObject channelView;
    private AudioSource audio;
    /// <summary>
    /// True while the player is at full size and false while it is docked small. Swipes are only
    /// read while it is false.
    /// </summary>
    public bool fsscreenBool;
    /// <summary>
    /// Scale and position of the player right after it is created. FullScreenSwitch and FullScreen
    /// restore these values to return from the docked size.
    /// </summary>
    private Vector3 screenSize;
    private Vector3 screenPosition;
    private RectTransform objectRectTransform;
    private RectTransform canvasRectTransformPosition;
    private RectTransform canvasRectTransformScale;
    /// <summary>
    /// Assigned only in the reuse branch of showPlayer, where it is stopped before the next clip
    /// starts.
    /// </summary>
    private VideoPlayer screen;
    public GameObject GridWithContent;
    public GameObject GridWithContentChannel;
    public GameObject canvas;
    private GameObject loading;
    private Button fullScreen;
    private RawImage image;
    /// <summary>
    /// Parent of the tagged controls button. Its CanvasGroup alpha is what FadeTo and FadeInAndOut
    /// animate, and its children are searched for the play button in EndReached.
    /// </summary>
    private GameObject controlsCanvas;
    public GameObject splash;
    /// <summary>
    /// Components that playVideo configures and that playpause, previous and EndReached act on.
    /// They are assigned only when playVideo adds them to a player.
    /// </summary>
    private VideoPlayer videoPlayer2;
    private Button playBtn;
    /// <summary>
    /// Counts playVideo calls. An ad is requested whenever the count is even.
    /// </summary>
    private int clicked;
    /// <summary>
    /// Blocks a second channel view from opening. showChannel sets it and goBack clears it.
    /// </summary>
    public bool ChannelShowing;
    /// <summary>
    /// True from the first showPlayer until a swipe. It makes toPlaylist show the dialog instead of
    /// the player, and it gates the fade coroutines.
    /// </summary>
    public bool playerExists;
    /// <summary>
    /// The single live player instance. Reused by showPlayer and destroyed by swipeAndDestroy.
    /// </summary>
    private GameObject instantiatedPlayer;
    /// <summary>
    /// Content area of the last opened channel view. The channel's list items are parented to it.
    /// </summary>
    private GameObject channelcontent;
    public GameObject navBar;
    public GameObject playDialog;
    /// <summary>
    /// Most recently opened play/queue dialog. dismiss, playNow and addToQueue fade and destroy
    /// whatever this field holds when they run.
    /// </summary>
    public GameObject dialog;
    /// <summary>
    /// Height of the nav bar, read once in Start and added to the docked player's y position so the
    /// player sits clear of the bar.
    /// </summary>
    private float navHeight;
    /// <summary>
    /// Index of the next queued video to play. It rises after each queued play and returns to 0
    /// when a swipe clears the queue.
    /// </summary>
    public int listIndex;
    /// <summary>
    /// Mirror of toPlayList.Count, updated whenever the queue changes.
    /// </summary>
    public int listcount;

    private AudioSource audioSource2;


    /// <summary>
    /// Suffixes and labels appended to numbers in list text, filled by the language switch in
    /// Start.
    /// </summary>
    private string views;
    private string days;
    private string minute;
    private string years;

    private string subscribed;

    private string subscribers;
    
    /// <summary>
    /// Channel and video titles and descriptions, filled by the language switch and passed into the
    /// video and channel objects.
    /// </summary>
    private string gowasuChannelName;
    private string gowasuChannelDescription;
    private string gowasuVid1Name;
    private string gowasuVid1Description;
    private string gowasuVid2Name;
    private string gowasuVid2Description;

    private string roshiChannelName;
    private string roshiChannelDescription;

    private string roshiVid1Name;
    private string roshiVid1Description;

    private string roshiVid2Name;
    private string roshiVid2Description;

    private string roshiVid3Name;
    private string roshiVid3Description;

    private string roshiVid4Name;
    private string roshiVid4Description;

    private string roshiVid5Name;
    private string roshiVid5Description;

    private string roshiVid6Name;
    private string roshiVid6Description;

    private string grandpriestChannelName;
    private string grandpriestChannelDescription;

    private string grandpriestVid1Name;
    private string grandpriestVid1Description;
    private string grandpriestVid2Name;
    private string grandpriestVid2Description;
    private string grandpriestVid3Name;
    private string grandpriestVid3Description;
    private string grandpriestVid4Name;
    private string grandpriestVid4Description;
    private string grandpriestVid5Name;
    private string grandpriestVid5Description;
    private string grandpriestVid6Name;
    private string grandpriestVid6Description;
    private string grandpriestVid7Name;
    private string grandpriestVid7Description;

    private string sorbetChannelName;
    private string sorbetChannelDescription;

    private string sorbetVid1Name;
    private string sorbetVid1Description;

    private string sorbetVid2Name;
    private string sorbetVid2Description;

    private string sorbetVid3Name;
    private string sorbetVid3Description;

    private string sorbetVid4Name;
    private string sorbetVid4Description;

    private string jacoChannelName;
    private string jacoChannelDescription;

    private string jacoVid1Name;
    private string jacoVid1Description;

    private string jacoVid2Name;
    private string jacoVid2Description;

    private string jacoVid3Name;
    private string jacoVid3Description;

    private string jacoVid4Name;
    private string jacoVid4Description;

    private string jacoVid5Name;
    private string jacoVid5Description;

    private string jacoVid6Name;
    private string jacoVid6Description;

    private string jacoVid7Name;
    private string jacoVid7Description;

    private string jacoVid8Name;
    private string jacoVid8Description;

    private string jacoVid9Name;
    private string jacoVid9Description;
  
    /// <summary>
    /// Runs before Start and destroys the object named MUSIC, if the scene holds one, so that
    /// object's audio does not continue on this screen.
    /// </summary>
    private void Awake()
    {
        GameObject mus = GameObject.Find("MUSIC");
        Destroy(mus);
    
	}
    // Use this for initialization
    void Start()
    {
        // Four language codes are matched, and every case sets the same fields. With any other
        // value the strings stay null, and C# concatenation treats null as empty, so "200k"+views
        // gives just "200k".
        switch(globals.language)
        {
            case "UK":
                views = " views";
                days = " days ago";
                minute = " minutes ago";
                years = " years ago";
                subscribed = "subcribed";
                subscribers = " subscribers";
                gowasuChannelName = "Gowasu";
                gowasuChannelDescription = "Gowasu's channel is now offline indefinitely";
                gowasuVid1Name = "The Dance";
                gowasuVid1Description = "Mobilizing the troops with gods and angels";
                gowasuVid2Name = "Zamasu I knew thee well";
                gowasuVid2Description = "Can you believe this guy!?! After all the time I've devoted";
                roshiChannelName = "Master Roshi";
                roshiChannelDescription = "Check out my channel for martial arts tips and videos and lots of pretty girls!!";
                roshiVid1Name = "Talking Tactics";
                roshiVid1Description = "Universe 7 hatching plans";
                roshiVid2Name = "My One Weakness";
                roshiVid2Description = "Me preparing for the big tournament";
                roshiVid3Name = "The Original Kamehameha wave";
                roshiVid3Description = "Turning my inner most power into an outward explosion";
                roshiVid4Name = "Max Power Kamehameha wave";
                roshiVid4Description = "My kamehameha wave at max power";
                roshiVid5Name = "Ultra Instinct";
                roshiVid5Description = "Even the Gods revere this technique";
                roshiVid6Name = "He's coming";
                roshiVid6Description = "Just when you thought the turtle hermit school was out!";
                grandpriestChannelName = "Grand Priest";
                grandpriestChannelDescription = "Grand Priests channel tune in for all the latest news in the known and unknown universes";
                grandpriestVid1Name = "God Ki in ToP";
                grandpriestVid1Description = "Tournament fighter uses God Ki!";
                grandpriestVid2Name = "Creating the tournament stage";
                grandpriestVid2Description = "Zen oh sama honouring me with a sweet for my creation";
                grandpriestVid3Name = "Universe 10 Erased";
                grandpriestVid3Description = "Zen oh sama must erase universe 10";
                grandpriestVid4Name = "Universe 9 Erased";
                grandpriestVid4Description = "Zen oh sama must erase universe 9";
                grandpriestVid5Name = "Universe 2 Selection";
                grandpriestVid5Description = "Brianne de Chateau throws her hat in the ring";
                grandpriestVid6Name = "What to do";
                grandpriestVid6Description = "Universe 9 and universe 4 plotting against universe 7";
                grandpriestVid7Name = "The Kais Comments";
                grandpriestVid7Description = "The kais trying to subvert the tournament to no avail";
                sorbetChannelName = "Sorbet, Friezas resurrector";
                sorbetChannelDescription = "We will bring our lord back to command our army";
                sorbetVid1Name = "Our Lords evil scheme";
                sorbetVid1Description = "Lord Friezas brilliant plan";
                sorbetVid2Name = "Our Lords Evil ways";
                sorbetVid2Description = "Lord Frieza bringing the pain to these lesser beings";
                sorbetVid3Name = "Our Lords Golden Form";
                sorbetVid3Description = "Lord Frieza The supreme being in all the universes";
                sorbetVid4Name = "Frieza Resurrected";
                sorbetVid4Description = "Our Lord Frieza brought back to life";
                jacoChannelName = "Jaco Galactic Patrol";
                jacoChannelDescription = "For I am a chosen super-elite member of those who protect the peace of the galaxy!! A Galactic Patrolman!!";
                jacoVid1Name = "Jaco Warning";
                jacoVid1Description = "Me warning Bulma and kids about frieza coming check out my drawing";
                jacoVid2Name = "Jaco kicking ass";
                jacoVid2Description = "Me kicking frieza army ass";
                jacoVid3Name = "Jaco Galactic Patrol and proud";
                jacoVid3Description = "My Galactic patrol intro";
                jacoVid4Name = "We got him!";
                jacoVid4Description = "Me capturing geppuman";
                jacoVid5Name = "Don't tell Whis";
                jacoVid5Description = "Sshh!!! top secret rare creatures";
                jacoVid6Name = "Presenting the king of everything";
                jacoVid6Description = "Me escorting the king of everything along to the universal tournament";
                jacoVid7Name = "The Speed! The Speed!";
                jacoVid7Description = "Me escorting Bulma an Earthling i know";
                jacoVid8Name = "I get the chance to meet Zuno Sama";
                jacoVid8Description = "I ask Zuno Sama a very pressing question";
                jacoVid9Name = "Space anthem";
                jacoVid9Description = "Please stand for the space anthem";
                break;
            // Only this case changes the shared suffixes and labels. The channel and video texts
            // are the same English strings in all four cases.
            case "SPAIN":
                views = " puntos de vista";
                days = " hace días";
                minute = " hace minutos";
                years = " hace años que";
                subscribed = "suscrito";
                subscribers = " suscriptores";
                gowasuChannelName = "Gowasu";
                gowasuChannelDescription = "Gowasu's channel is now offline indefinitely";
                gowasuVid1Name = "The Dance";
                gowasuVid1Description = "Mobilizing the troops with gods and angels";
                gowasuVid2Name = "Zamasu I knew thee well";
                gowasuVid2Description = "Can you believe this guy!?! After all the time I've devoted";
                roshiChannelName = "Master Roshi";
                roshiChannelDescription = "Check out my channel for martial arts tips and videos and lots of pretty girls!!";
                roshiVid1Name = "Talking Tactics";
                roshiVid1Description = "Universe 7 hatching plans";
                roshiVid2Name = "My One Weakness";
                roshiVid2Description = "Me preparing for the big tournament";
                roshiVid3Name = "The Original Kamehameha wave";
                roshiVid3Description = "Turning my inner most power into an outward explosion";
                roshiVid4Name = "Max Power Kamehameha wave";
                roshiVid4Description = "My kamehameha wave at max power";
                roshiVid5Name = "Ultra Instinct";
                roshiVid5Description = "Even the Gods revere this technique";
                roshiVid6Name = "He's coming";
                roshiVid6Description = "Just when you thought the turtle hermit school was out!";
                grandpriestChannelName = "Grand Priest";
                grandpriestChannelDescription = "Grand Priests channel tune in for all the latest news in the known and unknown universes";
                grandpriestVid1Name = "God Ki in ToP";
                grandpriestVid1Description = "Tournament fighter uses God Ki!";
                grandpriestVid2Name = "Creating the tournament stage";
                grandpriestVid2Description = "Zen oh sama honouring me with a sweet for my creation";
                grandpriestVid3Name = "Universe 10 Erased";
                grandpriestVid3Description = "Zen oh sama must erase universe 10";
                grandpriestVid4Name = "Universe 9 Erased";
                grandpriestVid4Description = "Zen oh sama must erase universe 9";
                grandpriestVid5Name = "Universe 2 Selection";
                grandpriestVid5Description = "Brianne de Chateau throws her hat in the ring";
                grandpriestVid6Name = "What to do";
                grandpriestVid6Description = "Universe 9 and universe 4 plotting against universe 7";
                grandpriestVid7Name = "The Kais Comments";
                grandpriestVid7Description = "The kais trying to subvert the tournament to no avail";
                sorbetChannelName = "Sorbet, Friezas resurrector";
                sorbetChannelDescription = "We will bring our lord back to command our army";
                sorbetVid1Name = "Our Lords evil scheme";
                sorbetVid1Description = "Lord Friezas brilliant plan";
                sorbetVid2Name = "Our Lords Evil ways";
                sorbetVid2Description = "Lord Frieza bringing the pain to these lesser beings";
                sorbetVid3Name = "Our Lords Golden Form";
                sorbetVid3Description = "Lord Frieza The supreme being in all the universes";
                sorbetVid4Name = "Frieza Resurrected";
                sorbetVid4Description = "Our Lord Frieza brought back to life";
                jacoChannelName = "Jaco Galactic Patrol";
                jacoChannelDescription = "For I am a chosen super-elite member of those who protect the peace of the galaxy!! A Galactic Patrolman!!";
                jacoVid1Name = "Jaco Warning";
                jacoVid1Description = "Me warning Bulma and kids about frieza coming check out my drawing";
                jacoVid2Name = "Jaco kicking ass";
                jacoVid2Description = "Me kicking frieza army ass";
                jacoVid3Name = "Jaco Galactic Patrol and proud";
                jacoVid3Description = "My Galactic patrol intro";
                jacoVid4Name = "We got him!";
                jacoVid4Description = "Me capturing geppuman";
                jacoVid5Name = "Don't tell Whis";
                jacoVid5Description = "Sshh!!! top secret rare creatures";
                jacoVid6Name = "Presenting the king of everything";
                jacoVid6Description = "Me escorting the king of everything along to the universal tournament";
                jacoVid7Name = "The Speed! The Speed!";
                jacoVid7Description = "Me escorting Bulma an Earthling i know";
                jacoVid8Name = "I get the chance to meet Zuno Sama";
                jacoVid8Description = "I ask Zuno Sama a very pressing question";
                jacoVid9Name = "Space anthem";
                jacoVid9Description = "Please stand for the space anthem";
                break;
            case "FRENCH":
                views = " views";
                days = " days ago";
                minute = " minutes ago";
                years = " years ago";
                subscribed = "subcribed";
                subscribers = " subscribers";
                gowasuChannelName = "Gowasu";
                gowasuChannelDescription = "Gowasu's channel is now offline indefinitely";
                gowasuVid1Name = "The Dance";
                gowasuVid1Description = "Mobilizing the troops with gods and angels";
                gowasuVid2Name = "Zamasu I knew thee well";
                gowasuVid2Description = "Can you believe this guy!?! After all the time I've devoted";
                roshiChannelName = "Master Roshi";
                roshiChannelDescription = "Check out my channel for martial arts tips and videos and lots of pretty girls!!";
                roshiVid1Name = "Talking Tactics";
                roshiVid1Description = "Universe 7 hatching plans";
                roshiVid2Name = "My One Weakness";
                roshiVid2Description = "Me preparing for the big tournament";
                roshiVid3Name = "The Original Kamehameha wave";
                roshiVid3Description = "Turning my inner most power into an outward explosion";
                roshiVid4Name = "Max Power Kamehameha wave";
                roshiVid4Description = "My kamehameha wave at max power";
                roshiVid5Name = "Ultra Instinct";
                roshiVid5Description = "Even the Gods revere this technique";
                roshiVid6Name = "He's coming";
                roshiVid6Description = "Just when you thought the turtle hermit school was out!";
                grandpriestChannelName = "Grand Priest";
                grandpriestChannelDescription = "Grand Priests channel tune in for all the latest news in the known and unknown universes";
                grandpriestVid1Name = "God Ki in ToP";
                grandpriestVid1Description = "Tournament fighter uses God Ki!";
                grandpriestVid2Name = "Creating the tournament stage";
                grandpriestVid2Description = "Zen oh sama honouring me with a sweet for my creation";
                grandpriestVid3Name = "Universe 10 Erased";
                grandpriestVid3Description = "Zen oh sama must erase universe 10";
                grandpriestVid4Name = "Universe 9 Erased";
                grandpriestVid4Description = "Zen oh sama must erase universe 9";
                grandpriestVid5Name = "Universe 2 Selection";
                grandpriestVid5Description = "Brianne de Chateau throws her hat in the ring";
                grandpriestVid6Name = "What to do";
                grandpriestVid6Description = "Universe 9 and universe 4 plotting against universe 7";
                grandpriestVid7Name = "The Kais Comments";
                grandpriestVid7Description = "The kais trying to subvert the tournament to no avail";
                sorbetChannelName = "Sorbet, Friezas resurrector";
                sorbetChannelDescription = "We will bring our lord back to command our army";
                sorbetVid1Name = "Our Lords evil scheme";
                sorbetVid1Description = "Lord Friezas brilliant plan";
                sorbetVid2Name = "Our Lords Evil ways";
                sorbetVid2Description = "Lord Frieza bringing the pain to these lesser beings";
                sorbetVid3Name = "Our Lords Golden Form";
                sorbetVid3Description = "Lord Frieza The supreme being in all the universes";
                sorbetVid4Name = "Frieza Resurrected";
                sorbetVid4Description = "Our Lord Frieza brought back to life";
                jacoChannelName = "Jaco Galactic Patrol";
                jacoChannelDescription = "For I am a chosen super-elite member of those who protect the peace of the galaxy!! A Galactic Patrolman!!";
                jacoVid1Name = "Jaco Warning";
                jacoVid1Description = "Me warning Bulma and kids about frieza coming check out my drawing";
                jacoVid2Name = "Jaco kicking ass";
                jacoVid2Description = "Me kicking frieza army ass";
                jacoVid3Name = "Jaco Galactic Patrol and proud";
                jacoVid3Description = "My Galactic patrol intro";
                jacoVid4Name = "We got him!";
                jacoVid4Description = "Me capturing geppuman";
                jacoVid5Name = "Don't tell Whis";
                jacoVid5Description = "Sshh!!! top secret rare creatures";
                jacoVid6Name = "Presenting the king of everything";
                jacoVid6Description = "Me escorting the king of everything along to the universal tournament";
                jacoVid7Name = "The Speed! The Speed!";
                jacoVid7Description = "Me escorting Bulma an Earthling i know";
                jacoVid8Name = "I get the chance to meet Zuno Sama";
                jacoVid8Description = "I ask Zuno Sama a very pressing question";
                jacoVid9Name = "Space anthem";
                jacoVid9Description = "Please stand for the space anthem";
                break;
            case "ITALIAN":
                views = " views";
                days = " days ago";
                minute = " minutes ago";
                years = " years ago";
                subscribed = "subcribed";
                subscribers = " subscribers";
                gowasuChannelName = "Gowasu";
                gowasuChannelDescription = "Gowasu's channel is now offline indefinitely";
                gowasuVid1Name = "The Dance";
                gowasuVid1Description = "Mobilizing the troops with gods and angels";
                gowasuVid2Name = "Zamasu I knew thee well";
                gowasuVid2Description = "Can you believe this guy!?! After all the time I've devoted";
                roshiChannelName = "Master Roshi";
                roshiChannelDescription = "Check out my channel for martial arts tips and videos and lots of pretty girls!!";
                roshiVid1Name = "Talking Tactics";
                roshiVid1Description = "Universe 7 hatching plans";
                roshiVid2Name = "My One Weakness";
                roshiVid2Description = "Me preparing for the big tournament";
                roshiVid3Name = "The Original Kamehameha wave";
                roshiVid3Description = "Turning my inner most power into an outward explosion";
                roshiVid4Name = "Max Power Kamehameha wave";
                roshiVid4Description = "My kamehameha wave at max power";
                roshiVid5Name = "Ultra Instinct";
                roshiVid5Description = "Even the Gods revere this technique";
                roshiVid6Name = "He's coming";
                roshiVid6Description = "Just when you thought the turtle hermit school was out!";
                grandpriestChannelName = "Grand Priest";
                grandpriestChannelDescription = "Grand Priests channel tune in for all the latest news in the known and unknown universes";
                grandpriestVid1Name = "God Ki in ToP";
                grandpriestVid1Description = "Tournament fighter uses God Ki!";
                grandpriestVid2Name = "Creating the tournament stage";
                grandpriestVid2Description = "Zen oh sama honouring me with a sweet for my creation";
                grandpriestVid3Name = "Universe 10 Erased";
                grandpriestVid3Description = "Zen oh sama must erase universe 10";
                grandpriestVid4Name = "Universe 9 Erased";
                grandpriestVid4Description = "Zen oh sama must erase universe 9";
                grandpriestVid5Name = "Universe 2 Selection";
                grandpriestVid5Description = "Brianne de Chateau throws her hat in the ring";
                grandpriestVid6Name = "What to do";
                grandpriestVid6Description = "Universe 9 and universe 4 plotting against universe 7";
                grandpriestVid7Name = "The Kais Comments";
                grandpriestVid7Description = "The kais trying to subvert the tournament to no avail";
                sorbetChannelName = "Sorbet, Friezas resurrector";
                sorbetChannelDescription = "We will bring our lord back to command our army";
                sorbetVid1Name = "Our Lords evil scheme";
                sorbetVid1Description = "Lord Friezas brilliant plan";
                sorbetVid2Name = "Our Lords Evil ways";
                sorbetVid2Description = "Lord Frieza bringing the pain to these lesser beings";
                sorbetVid3Name = "Our Lords Golden Form";
                sorbetVid3Description = "Lord Frieza The supreme being in all the universes";
                sorbetVid4Name = "Frieza Resurrected";
                sorbetVid4Description = "Our Lord Frieza brought back to life";
                jacoChannelName = "Jaco Galactic Patrol";
                jacoChannelDescription = "For I am a chosen super-elite member of those who protect the peace of the galaxy!! A Galactic Patrolman!!";
                jacoVid1Name = "Jaco Warning";
                jacoVid1Description = "Me warning Bulma and kids about frieza coming check out my drawing";
                jacoVid2Name = "Jaco kicking ass";
                jacoVid2Description = "Me kicking frieza army ass";
                jacoVid3Name = "Jaco Galactic Patrol and proud";
                jacoVid3Description = "My Galactic patrol intro";
                jacoVid4Name = "We got him!";
                jacoVid4Description = "Me capturing geppuman";
                jacoVid5Name = "Don't tell Whis";
                jacoVid5Description = "Sshh!!! top secret rare creatures";
                jacoVid6Name = "Presenting the king of everything";
                jacoVid6Description = "Me escorting the king of everything along to the universal tournament";
                jacoVid7Name = "The Speed! The Speed!";
                jacoVid7Description = "Me escorting Bulma an Earthling i know";
                jacoVid8Name = "I get the chance to meet Zuno Sama";
                jacoVid8Description = "I ask Zuno Sama a very pressing question";
                jacoVid9Name = "Space anthem";
                jacoVid9Description = "Please stand for the space anthem";
                break;
        }

        turnLeft = false;
        turnRight = false;
        // Keeps the app updating while it lacks focus, so streaming and coroutines continue. The
        // same setting is applied again a few lines below.
        Application.runInBackground = true;
        channels = new List<godTubeChannelObjects>();
        // The ad starts loading now so it may be ready by the second playVideo call, the first one
        // that asks to show it.
        RequestInterstitial();
        clicked = 0;

        gpvideos = new List<VideoObjects>();
        gowasuvideos = new List<VideoObjects>();
        jacovideos = new List<VideoObjects>();
        roshivideos = new List<VideoObjects>();
        sorbetvideos = new List<VideoObjects>();
        // Read once here, so a nav bar resized later does not change the docked offset.
        navHeight = navBar.GetComponent<RectTransform>().rect.height;
        toPlayList = new List<VideoObjects>();
        combinedList = new List<videoChannelCombinedObjects>();
        // The queue was just created, so this starts at 0.
        listcount = toPlayList.Count;
        
        Application.runInBackground = true;
              
        // Views and upload time are plain text built from a number and the localized suffix. With
        // the UK strings, "200k"+views gives "200k views" and "2"+days gives "2 days ago".
        gowasuvideos.Add(new VideoObjects("0:41", gowasuVid1Name, gowasuVid1Description, "200k"+views, "2"+days, thedance, "https://media.example/u10dance2.mp4"));
        gowasuvideos.Add(new VideoObjects("13:57", gowasuVid2Name, gowasuVid2Description, "205,800"+views, "92"+days, zamasutriestokillme, "https://media.example/zamasusevilplan.mp4"));

        gpvideos.Add(new VideoObjects("0:43", grandpriestVid1Name, grandpriestVid1Description, "50k"+views, "10"+minute, godgokuthumbnail, "https://media.example/godgoku.mp4"));
        gpvideos.Add(new VideoObjects("2:23", grandpriestVid2Name, grandpriestVid2Description, "500"+views, "30"+minute, creatingthestage, "https://media.example/creatingthestage.mp4"));
        gpvideos.Add(new VideoObjects("1:42", grandpriestVid3Name, grandpriestVid3Description, "50"+views, "8"+minute, u10erased, "https://media.example/universe10erased.mp4"));
        gpvideos.Add(new VideoObjects("2:13", grandpriestVid4Name, grandpriestVid4Description, "500"+views, "16"+minute, u9erased, "https://media.example/universe9erased.mp4"));
        gpvideos.Add(new VideoObjects("2:07", grandpriestVid5Name, grandpriestVid5Description, "10k"+views, "2"+days, enterribrianne, "https://media.example/ribrianneenters.mp4"));
        gpvideos.Add(new VideoObjects("2:56", grandpriestVid6Name, grandpriestVid6Description, "5k"+views, "2"+days, thegodsplot, "https://media.example/thegodsplot.mp4"));
        gpvideos.Add(new VideoObjects("3:30", grandpriestVid7Name, grandpriestVid7Description, "10k"+views, "2"+days, thekaismeet, "https://media.example/thekaiscometotalk.mp4"));

        roshivideos.Add(new VideoObjects("0:19", roshiVid1Name, roshiVid1Description, "1k"+views, "2"+days, u7tactics, "https://media.example/u7lowrestactics.mp4"));
        roshivideos.Add(new VideoObjects("0:58", roshiVid2Name, roshiVid2Description, "200"+views, "4"+days, roshiultimatetraining, "https://media.example/roshisultimatetraining.mp4"));
        roshivideos.Add(new VideoObjects("1:46", roshiVid3Name, roshiVid3Description, "1,150,982,691,012"+views, "40"+years, originalkamehameha, "https://media.example/theoriginalkamhameha.mp4"));
        roshivideos.Add(new VideoObjects("2:46", roshiVid4Name, roshiVid4Description, "230,792,291,012"+views, "40"+years, maxkamehameha, "https://media.example/maxpowerkamehameha.mp4"));
        roshivideos.Add(new VideoObjects("8:30", roshiVid5Name, roshiVid5Description, "100"+views, "2"+minute, ultrainstinct, "https://media.example/ultrainstinct.mp4"));
        roshivideos.Add(new VideoObjects("2:27", roshiVid6Name, roshiVid6Description, "120"+views, "3"+minute, hescoming, "https://media.example/hescoming.mp4"));

        jacovideos.Add(new VideoObjects("0:51", jacoVid1Name, jacoVid1Description, "1k"+views, "92"+days, jacowarns, "https://media.example/jacowarning.mp4"));
        jacovideos.Add(new VideoObjects("0:08", jacoVid2Name, jacoVid2Description, "20"+views, "92"+days, jacokicksass, "https://media.example/jacopatrolmontage.mp4"));
        jacovideos.Add(new VideoObjects("0:11", jacoVid3Name, jacoVid3Description, "1k"+views, "92"+days, jacodance, "https://media.example/jacokicksass.mp4"));
        jacovideos.Add(new VideoObjects("3:04", jacoVid4Name, jacoVid4Description, "12k"+views, "94"+days, capturegeppuman, "https://media.example/capturegeppuman.mp4"));
        jacovideos.Add(new VideoObjects("0:15", jacoVid5Name, jacoVid5Description, "20,000,291"+views, "92"+days, jacosecretupload, "https://media.example/jacomaniteesecret.mp4"));
        jacovideos.Add(new VideoObjects("0:40", jacoVid6Name, jacoVid6Description, "15k"+views, "92"+days, kingofeverything, "https://media.example/kingofeverything.mp4"));
        jacovideos.Add(new VideoObjects("0:28", jacoVid7Name, jacoVid7Description, "5k"+views, "92"+days, jacosuperspeed, "https://media.example/superspeedjaco.mp4"));
        jacovideos.Add(new VideoObjects("5:14", jacoVid8Name, jacoVid8Description, "25k"+views, "92"+days, meetingzunosama, "https://media.example/meetingzunosama.mp4"));
        jacovideos.Add(new VideoObjects("0:41", jacoVid9Name, jacoVid9Description, "15k"+views, "92"+days, spaceanthem, "https://media.example/spaceanthem.mp4"));

        sorbetvideos.Add(new VideoObjects("1:53", sorbetVid1Name, sorbetVid1Description, "1,200"+views, "4"+minute, friezaevilplan, "https://media.example/friezasevulplan.mp4"));
        sorbetvideos.Add(new VideoObjects("4:47", sorbetVid2Name, sorbetVid2Description, "10,000"+views, "4"+minute, friezaevil, "https://media.example/evilfrieza.mp4"));
        sorbetvideos.Add(new VideoObjects("2:22", sorbetVid3Name, sorbetVid3Description, "102,412"+views, "4"+days, goldenfrieza, "https://media.example/goldenfrieza.mp4"));
        sorbetvideos.Add(new VideoObjects("4:49", sorbetVid4Name, sorbetVid4Description, "68,702"+views, "4"+days, resurectedfrieza, "https://media.example/friezaressurected.mp4"));

        // Only the Gowasu channel gets 10 as the first argument, and the other channels get 0.
        // The channel sort orders by that value, so the Gowasu channel comes last.
        channels.Add(new godTubeChannelObjects(10, "50,281"+subscribers, gowasuChannelName, gowasuChannelDescription , gowasuchannelSprite, gowasubannerSprite, gowasuvideos));
        channels.Add(new godTubeChannelObjects(0, "6.464,799,180,025,659,148,001"+subscribers, grandpriestChannelName, grandpriestChannelDescription, gpchannelSprite, gpbannerSprite, gpvideos));
        channels.Add(new godTubeChannelObjects(0, "34"+subscribers, jacoChannelName, jacoChannelDescription, jacochannelSprite, jacobannerSprite, jacovideos));
        channels.Add(new godTubeChannelObjects(0, "150,000"+subscribers, roshiChannelName, roshiChannelDescription, roshichannelSprite, roshibannerSprite, roshivideos));
        channels.Add(new godTubeChannelObjects(0, "15,700"+subscribers, sorbetChannelName, sorbetChannelDescription, sorbetchannelSprite, sorbetbannerSprite, sorbetvideos));

        // Each sort uses the comparison the element type defines. The sorbet list is not sorted,
        // so it stays in the order its videos were added.
        gpvideos.Sort();
        gowasuvideos.Sort();
        jacovideos.Sort();
        roshivideos.Sort();
        channels.Sort();

        // Flattens every channel's videos into pairs. With the counts above that is 2+7+9+6+4 = 28
        // entries, and so 28 list items.
        foreach (godTubeChannelObjects channel in channels)
        {
            foreach(VideoObjects video in channel.VideoList)
            {
                combinedList.Add(new videoChannelCombinedObjects(video, channel));
            }
         
        }

        // Orders the combined home list with the pair type's own comparison, independent of the
        // channel order above.
        combinedList.Sort();

        foreach (videoChannelCombinedObjects combined in combinedList)
        {
            // Passing false to SetParent keeps the prefab's local layout values, so the grid
            // positions the item instead of its world position being preserved.
            GameObject item = Instantiate(listItem);
            item.transform.SetParent(GridWithContent.transform, false);
         

            Button thisbutton = item.GetComponent<Button>();

      

            // Tapping the row goes through toPlaylist, which either opens the player or, if one
            // exists, offers play now or add to queue.
            AddItemListener(thisbutton, combined.VO);
            // Only direct children are searched, which is why the video length label is looked up
            // separately inside the thumbnail child.
            foreach (Transform t in item.transform)
            {
                if (t.gameObject.tag == "vidtitle")
                {
                    t.GetComponent<Text>().text = combined.VO.VideoTitle;

                }

                if (t.gameObject.tag == "viddescript")
                {
                    t.GetComponent<Text>().text = combined.VO.VideoDescription;

                }

                if (t.gameObject.tag == "uploadtime")
                {
                    // Builds the subtitle line, for example "Master Roshi - 1k views - 2 days
                    // ago".
                    t.GetComponent<Text>().text = combined.GTCO.ChannelName+" - "+combined.VO.Views + " - " + combined.VO.UploadTime;

                }

                if (t.gameObject.tag == "thumbnail")
                {
                    t.GetComponent<Image>().sprite = combined.VO.Thumbnail;

                    // The length label is a child of the thumbnail, so it is found one level
                    // deeper than the other fields.
                    foreach (Transform T in t)
                    {
                        if (T.gameObject.tag == "vidlength")
                        {
                            T.GetComponent<Text>().text = combined.VO.Length;
                        }
                    }
                }


                // The channel image carries its own button, which opens that channel's view
                // separately from the row's button.
                if (t.gameObject.tag == "channelimage")
                {
                    t.GetComponent<Image>().sprite = combined.GTCO.ChannelImage;
                    Button anotherbutton = t.GetComponent<Button>();
                    AddChannelListener(anotherbutton, combined.GTCO);
                }
            }
        }
       
        
        	
    }

    // Update is called once per frame
    void Update()
    {

        // Swipes dismiss a docked player, so they count only while one exists.
        if (!fsscreenBool && playerExists)
        {
            // Reads keys and swipe gestures only when a docked player exists, so a swipe cannot
            // remove a full-size player or act with no player at all.
            swipeVideo();
        }


        // Both flags are cleared before a coroutine starts, so one gesture starts exactly one
        // coroutine, and a turnRight set in the same frame is dropped once turnLeft has fired.
        if (turnLeft )
        {
            turnLeft = false;
            turnRight = false;
            StartCoroutine(swipeLeft());
        }

        if (turnRight)
        {
            turnLeft = false;
            turnRight = false;
            StartCoroutine(swipeRight());
        }


    }

    /// <summary>
    /// Entry point for every list row. With no player it opens one for the video; otherwise it
    /// shows a dialog whose two buttons lead to playNow or addToQueue for this video.
    /// </summary>
    public void toPlaylist(VideoObjects vo)
    {
        if (playerExists)
        {
            // The new dialog replaces the one held in the field, so the dismissal handlers always
            // act on the newest dialog.
            dialog = Instantiate(playDialog);
            dialog.transform.SetParent(canvas.transform, false);

            Button closebutton = dialog.GetComponent<Button>();
            // Fades the dialog's background image toward alpha 0.5 over 0.4 seconds, starting from
            // the prefab's own alpha.
            StartCoroutine(FadeImage(0.5f, 0.4f, dialog));
            AddDialogDismissListener(closebutton, dialog);

            foreach (Transform t in dialog.transform)
            {

                // The play-now and add-to-queue buttons sit one level below the dialog's children,
                // so grandchildren are searched.
                foreach (Transform U in t)
                {
                    if (U.gameObject.tag == "play")
                    {
                        Button playnowbutton = U.gameObject.GetComponent<Button>();
                        AddDialogPlayListener(playnowbutton, vo);
                    }

                    if (U.gameObject.tag == "addtoqueue")
                    {
                        Button addtoqueuebutton = U.gameObject.GetComponent<Button>();
                        AddToQueueListener(addtoqueuebutton, vo);
                    }
                }
            }
        }
        else
        {
            showPlayer(vo);
        }

    }
    /// <summary>
    /// Creates the player on the first call and wires its controls. Later calls reuse it: they
    /// restore it to full size, update the title and stop the current clip before playVideo loads
    /// the new URL.
    /// </summary>
    public void showPlayer(VideoObjects videoObj)
    {
        if (!playerExists)
        {

            // The player starts at full size, which keeps swipes off until the user docks it.
            playerExists = true;
            fsscreenBool = true;
            instantiatedPlayer = Instantiate(videoPlayer);
            instantiatedPlayer.transform.SetParent(canvas.transform, false);
            // Captured before any docking so FullScreenSwitch and FullScreen can return to exactly
            // these values.
            screenSize = instantiatedPlayer.GetComponent<Transform>().localScale;
            screenPosition = instantiatedPlayer.GetComponent<Transform>().localPosition;
            // Its rect width and height are the reference for the docked position computed in
            // FullScreenSwitch.
            canvasRectTransformScale = instantiatedPlayer.GetComponentInParent<RectTransform>();

            // Controls sit one level below the player's children and are matched by tag, so each
            // tag in the prefab gets its listener here and only once per player.
            foreach (Transform child in instantiatedPlayer.transform)
            {

                foreach (Transform c in child)
                {
                    if (c.gameObject.tag == "play")
                    {
                        playBtn = c.GetComponent<Button>();
                       
                        AddPlayListener(playBtn);
                    }

                    if (c.gameObject.tag == "fullscreen")
                    {
                        fullScreen = c.GetComponent<Button>();
                        AddFSListener(fullScreen, instantiatedPlayer);
                    }

                    if (c.gameObject.tag == "forward")
                    {
                        Button forBTN = c.GetComponent<Button>();
                        // The forward and rewind listeners capture the URL of the clip that
                        // created the player; rewind restarts the clip that is loaded now.
                        AddNextListener(forBTN, instantiatedPlayer, videoObj.VideoURL);
                    }

                    if (c.gameObject.tag == "rewind")
                    {
                        Button rewBTN = c.GetComponent<Button>();
                        AddPreviousListener(rewBTN, instantiatedPlayer, videoObj.VideoURL);

                    }

                    if (c.gameObject.tag == "vidtitle")
                    {
                        c.GetComponent<Text>().text = videoObj.VideoTitle;

                    }

                    if (c.gameObject.tag == "controls")
                    {
                        Button controlsButton = c.GetComponent<Button>();
                        // The controls button's parent becomes the group faded in and out by
                        // FadeTo and FadeInAndOut.
                        controlsCanvas = c.parent.gameObject;
                        AddCanvasListener(controlsButton);
                    }

                }

            }

            // playBtn is whatever button tagged play was found above, and playVideo switches its
            // icon to pause.
            StartCoroutine(playVideo(playBtn, instantiatedPlayer, videoObj.VideoURL));


        }
        else
        {
            // Reuse path: listeners were added when the player was created, so this branch only
            // updates icons, size and title.
            screen = instantiatedPlayer.GetComponentInChildren<VideoPlayer>();
            foreach (Transform child in instantiatedPlayer.transform)
            {

                foreach (Transform c in child)
                {
                    if (c.gameObject.tag == "play")
                    {
                        playBtn = c.GetComponent<Button>();
                        // Shows pause at once, since the new clip will start playing.
                        c.gameObject.GetComponent<Image>().sprite = pause;
                    }

                    if (c.gameObject.tag == "fullscreen")
                    {

                        // Uses the fullScreen button stored at creation, not c, and only acts if
                        // the player is docked.
                        FullScreen(fullScreen, instantiatedPlayer);

                    }

                    if (c.gameObject.tag == "vidtitle")
                    {
                        c.GetComponent<Text>().text = videoObj.VideoTitle;

                    }

                }

            }

            // Stopped first, as previous does, so playVideo starts the new clip and shows pause.
            screen.Stop();
            StartCoroutine(playVideo(playBtn, instantiatedPlayer, videoObj.VideoURL));
        }
    }

    /// <summary>
    /// Toggles between full size and docked. Docking divides the scale by 4 and moves the player.
    /// Undocking restores the saved scale and position. Either way the button icon switches and the
    /// controls fade in and then out.
    /// </summary>
    public void FullScreenSwitch(Button btn, GameObject screen)
    {
       
        if (fsscreenBool)
        {
            fsscreenBool = false;
            btn.GetComponentInParent<Image>().sprite = fullscreen;
            // Example: a scale of (1,1,1) becomes (0.25,0.25,0.25). A second docking cannot happen
            // without an undock in between, because the flag flips each time.
            screen.transform.localScale = new Vector3(screen.transform.localScale.x / 4, screen.transform.localScale.y / 4, screen.transform.localScale.z / 4);
            // Simplified, x = w/2 − 6·sx and y = −h/2 + 6·sy + navHeight. Example: with a
            // 1080×1920 rect, sx = sy = 0.25 and navHeight 100, x = 540 − 1.5 = 538.5 and y = −960
            // + 1.5 + 100 = −858.5.
            screen.transform.localPosition = new Vector3((canvasRectTransformScale.rect.width / 2) - (screen.transform.localScale.x * 10 / 2) - screen.transform.localScale.x, (canvasRectTransformScale.rect.height) - (canvasRectTransformScale.rect.height * 3 / 2) + (screen.transform.localScale.y * 10 / 2) + screen.transform.localScale.y + navHeight, screen.transform.localPosition.z);
            StartCoroutine(FadeInAndOut());


        }
        else
        {
            fsscreenBool = true;
            btn.GetComponentInParent<Image>().sprite = xtfullscreen;
            screen.transform.localScale = screenSize;
            screen.transform.localPosition = screenPosition;
            StartCoroutine(FadeInAndOut());
        }
    }
    /// <summary>
    /// One-way version of FullScreenSwitch: it only restores full size and does nothing if the
    /// player is already full size.
    /// </summary>
    public void FullScreen(Button btn, GameObject screen)
    {

        if (!fsscreenBool)
        {
            fsscreenBool = true;
            btn.GetComponentInParent<Image>().sprite = xtfullscreen;
            screen.transform.localScale = screenSize;
            screen.transform.localPosition = screenPosition;
            StartCoroutine(FadeInAndOut());
        }
    }

    /// <summary>
    /// Opens one channel view at a time, fills its header from the channel and adds one row per
    /// video in the channel's VideoList. Further calls return at once until goBack clears
    /// ChannelShowing.
    /// </summary>
    public void showChannel(godTubeChannelObjects channel)
    {

        if (!ChannelShowing)
        {
            ChannelShowing = true;
            GameObject instantiatedchannel = Instantiate(channelView);
            instantiatedchannel.transform.SetParent(canvas.transform, false);

            // SetParent puts the view last among the canvas children. Example: with 5 children
            // before, it lands at 5, then moves to 3 when a player exists or to 4 otherwise, so
            // the last one or two existing children stay drawn above it.
            int theposition = instantiatedchannel.transform.GetSiblingIndex();
            
            if (playerExists)
            {
                instantiatedchannel.transform.SetSiblingIndex(theposition - 2);
            }
            else
            {
                instantiatedchannel.transform.SetSiblingIndex(theposition - 1);
            }


            foreach (Transform child in instantiatedchannel.transform)
            {
                // The content area is a direct child. If this view has none, channelcontent keeps
                // the value from the previous view.
                if (child.gameObject.tag == "channelcontent")
                {
                    channelcontent = child.gameObject;
                    print("found the list");
                }

                // Header elements are matched at several nesting depths below the view: the app
                // bar's buttons and text, and the banner with its avatar and its texts.
                foreach (Transform c in child)
                {
                    if (c.gameObject.tag == "appbar")
                    {
                        foreach (Transform g in c)
                        {
                            if (g.gameObject.tag == "backButton")
                            {
                                Button backBTN = g.GetComponent<Button>();
                                AddBackListener(backBTN, instantiatedchannel);

                            }

                            if (g.gameObject.tag == "channelheadertext")
                            {
                                g.GetComponent<Text>().text = channel.ChannelName;
                            }
                        }

                    }

                    if (c.gameObject.tag == "channelheader")
                    {
                        foreach (Transform t in c)
                        {
                            if (t.gameObject.tag == "bannerimage")
                            {
                                t.GetComponent<Image>().sprite = channel.ChannelBannerImage;

                                foreach (Transform T in t)
                                {
                                    if (T.gameObject.tag == "channelimage")
                                    {
                                        T.GetComponent<Image>().sprite = channel.ChannelImage;
                                    }

                                    foreach (Transform U in T)
                                    {
                                        if (U.gameObject.tag == "channeltitle")
                                        {
                                            U.GetComponent<Text>().text = channel.ChannelName;
                                        }

                                        if (U.gameObject.tag == "viddescript")
                                        {
                                            U.GetComponent<Text>().text = channel.Info;
                                        }

                                        if (U.gameObject.tag == "subscribers")
                                        {
                                            U.GetComponent<Text>().text = channel.Subscribers;
                                        }


                                    }
                                }
                            }
                        }
                      
                    }

                }
            }         

                      
            // Same row layout as the home list, but only this channel's videos in the VideoList's
            // own order, and with the channel fixed rather than read from a pair.
            foreach (VideoObjects vo in channel.VideoList)
            {
                GameObject item = Instantiate(listItem);
                item.transform.SetParent(channelcontent.transform, false);
                Button thisbutton = item.GetComponent<Button>();
                AddItemListener(thisbutton, vo);
                foreach (Transform t in item.transform)
                {
                    if (t.gameObject.tag == "vidtitle")
                    {
                        t.GetComponent<Text>().text = vo.VideoTitle;

                    }

                    if (t.gameObject.tag == "viddescript")
                    {
                        t.GetComponent<Text>().text = vo.VideoDescription;

                    }

                    if (t.gameObject.tag == "uploadtime")
                    {
                        t.GetComponent<Text>().text = channel.ChannelName+" - "+vo.Views + " - " + vo.UploadTime;

                    }

                    if (t.gameObject.tag == "thumbnail")
                    {
                        t.GetComponent<Image>().sprite = vo.Thumbnail;

                        foreach (Transform T in t)
                        {
                            if (T.gameObject.tag == "vidlength")
                            {
                                T.GetComponent<Text>().text = vo.Length;
                            }
                        }
                    }

                    if (t.gameObject.tag == "channelimage")
                    {
                        t.GetComponent<Image>().sprite = channel.ChannelImage;
                        // This listener goes on the row's own button rather than the image's. A
                        // row tap therefore also calls showChannel, which returns at once while
                        // this view is open.
                        Button anotherbutton = item.GetComponent<Button>();
                        AddChannelListener(anotherbutton, channel);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Streams a URL into the given player and lives until playback stops. Each call counts toward
    /// the ad cadence, adds missing components, flips the play button, rewires EndReached and waits
    /// for Prepare before playing.
    /// </summary>
    IEnumerator playVideo(Button play, GameObject myPlayer, string url)
    {
        // Example: the 1st and 3rd calls show no ad, while the 2nd and 4th call showAd, which
        // shows only if the interstitial has loaded.
        clicked++;
        if (clicked % 2 == 0)
        {
            showAd();
        }
       
        // videoPlayer2 and audioSource2 are assigned only when the components are added here. On
        // later calls for the same player, the references set on the first call stay in use.
        if (myPlayer.GetComponent<VideoPlayer>() == null)
        {
            videoPlayer2 = myPlayer.AddComponent<VideoPlayer>();
        }
          

        if (myPlayer.GetComponent<AudioSource>() == null)
        {
            audioSource2 = myPlayer.AddComponent<AudioSource>();
        }
            

        // Called before the new URL is set. When the player was just created or stopped, it takes
        // the play branch, setting the pause icon and fading the controls.
        playpause(play);

        videoPlayer2.playOnAwake = false;
        audioSource2.playOnAwake = false;

        

        //Set video To Play then prepare Audio to prevent Buffering
        videoPlayer2.audioOutputMode = VideoAudioOutputMode.AudioSource;
        videoPlayer2.EnableAudioTrack(0, true);
        videoPlayer2.SetTargetAudioSource(0, audioSource2);

        //Set the video source acquired from the details of the path URL.
        
            videoPlayer2.source = VideoSource.Url;
        //ADD URL
        videoPlayer2.url = url;

        
        //Wait until video is prepared
        videoPlayer2.Prepare();
        // Removing before adding keeps exactly one EndReached subscription, although the same
        // player runs this coroutine for every clip.
        videoPlayer2.loopPointReached -= EndReached;
        videoPlayer2.loopPointReached += EndReached;

        // Polls once per frame until Prepare finishes. Playing before then would start without
        // buffered video.
        while (!videoPlayer2.isPrepared)
        {
            yield return null;
        }

        //Play Video
        videoPlayer2.Play();
        audioSource2.Play();

        // Keeps the coroutine alive for as long as the clip plays. It ends on pause, stop or the
        // end of the clip.
        while (videoPlayer2.isPlaying)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Runs when a clip ends. Example: with queue [A, B] and listIndex 0, the next three endings
    /// play A, play B, and finally show the replay icon, because 2 is not less than 2.
    /// </summary>
    void EndReached(VideoPlayer vp)
    {
        if (listIndex < toPlayList.Count)
        {
            showPlayer(toPlayList[listIndex]);
            listIndex++;
            print("end reached theres a new video to play");

        }
        else
        {
            // Queue exhausted: the play button gets the replay icon and the controls are faded
            // back in.
            foreach (Transform child in controlsCanvas.transform)
            {
                if (child.gameObject.tag == "play")

                {
                    child.GetComponent<Image>().sprite = replay;
                }

                // This call sits inside the loop, so one fade to full alpha starts for each child
                // of the controls canvas. All of them target the same value.
                StartCoroutine(FadeTo(1.0f, 1.0f, controlsCanvas));
            }

        }
        
    }

    /// <summary>
    /// Clearing the flag lets showChannel open a view again, and destroying the view removes its
    /// rows with it.
    /// </summary>
    public void goBack(GameObject go)
    {
        ChannelShowing = false;
        Destroy(go);

    }

    /// <summary>
    /// Each helper wraps a handler in a lambda that captures its arguments, so every button keeps
    /// the video, channel or object it was wired with.
    /// </summary>
    void AddItemListener(Button b, VideoObjects value)
    {
        b.onClick.AddListener(() => toPlaylist(value));
    }

    void AddChannelListener(Button d, godTubeChannelObjects channel)
    {
        d.onClick.AddListener(() => showChannel(channel));
    }
    
    void AddPlayListener(Button a)
    {
        a.onClick.AddListener(() => playpause(a));
    }
    void AddPreviousListener(Button a, GameObject go, string url)
    {
        a.onClick.AddListener(() => previous(go, url));
    }
    void AddNextListener(Button a, GameObject go, string url)
    {
        a.onClick.AddListener(() => next(go, url));
    }

    void AddFSListener(Button c, GameObject screen)
    {
        c.onClick.AddListener(() => FullScreenSwitch(c, screen));
    }

    void AddBackListener(Button c, GameObject go)
    {
        c.onClick.AddListener(() => goBack(go));
    }

    void AddCanvasListener(Button controls)
    {
        controls.onClick.AddListener(() => showOrHideControls());
    }

    void AddDialogPlayListener(Button c, VideoObjects vo)
    {
        c.onClick.AddListener(() => playNow(vo));
    }

    void AddToQueueListener(Button c, VideoObjects vo)
    {
        c.onClick.AddListener(() => addToQueue(vo));
    }

    void AddDialogDismissListener(Button c, GameObject vo)
    {
        c.onClick.AddListener(() => dismiss(vo));
    }

    /// <summary>
    /// Toggles the shared videoPlayer2. The icon shows the action now available: play after
    /// pausing, pause after playing. The controls fade in and then out after five seconds.
    /// </summary>
    public void playpause(Button btn)
    {
        if (videoPlayer2.isPlaying)
        {

            videoPlayer2.Pause();

            btn.GetComponentInParent<Image>().sprite = play;

            StartCoroutine(FadeInAndOut());
        }
        else
        {
            videoPlayer2.Play();
            btn.GetComponentInParent<Image>().sprite = pause;

            StartCoroutine(FadeInAndOut());
        }
    }

    public void previous(GameObject go, string url)
    {
        // Stopping first resets the clip position, so the following playVideo restarts the same
        // URL from the beginning: the clip loaded in the player now, not the one captured when the
        // button was wired.
        videoPlayer2.Stop();
        StartCoroutine(playVideo(playBtn, go, videoPlayer2.url)); 
    }

    public void next(GameObject go, string url)
    {
        // Like EndReached, this plays the queued entry at listIndex and then advances. For example,
        // with 3 entries and listIndex 3, next does nothing. showPlayer starts playVideo for that
        // clip, so nothing else is started here.
        if (listIndex >= toPlayList.Count)
        {
            return;
        }
        showPlayer(toPlayList[listIndex]);
        listIndex++;
    }

    /// <summary>
    /// Sets the play button's icon from a flag: true gives the play icon and false the pause icon.
    /// It does not touch the player itself.
    /// </summary>
    public void preparePlayer(Button btn, bool playing)
    {
        if (playing)
        {
            btn.GetComponentInParent<Image>().sprite = play;
            
        }
        else
        {
            btn.GetComponentInParent<Image>().sprite = pause;
           
        }
    }

    /// <summary>
    /// Fades out and destroys the dialog held in the field, not the go argument.
    /// </summary>
    public void dismiss(GameObject go)
    {
         StartCoroutine(FadeImageAndDestroy(0f, 0.4f, dialog));
    }

    /// <summary>
    /// Plays the chosen video at once in the existing player, leaving the queue and listIndex as
    /// they are, then removes the dialog.
    /// </summary>
    void playNow(VideoObjects vo)
    { 
        showPlayer(vo);
        
        StartCoroutine(FadeImageAndDestroy(0f, 0.4f, dialog));
    }

    /// <summary>
    /// Appends to the end of the queue. Duplicates are allowed, so the same video can be queued
    /// more than once.
    /// </summary>
    void addToQueue(VideoObjects vo)
    {
        
        toPlayList.Add(vo);

        listcount = toPlayList.Count;
        StartCoroutine(FadeImageAndDestroy(0f, 0.4f, dialog));
    }


    /// <summary>
    /// Runs when the controls area is tapped. A docked player is first restored to full size, then
    /// the controls are shown and hidden again after five seconds.
    /// </summary>
    void showOrHideControls()
    {


        if (!fsscreenBool)
        {
            FullScreen(fullScreen, instantiatedPlayer);

        }


        StartCoroutine(FadeInAndOut());

    }
    /// <summary>
    /// Sets playerExists by looking up the player clone by name. Unity names instantiated copies
    /// with a "(Clone)" suffix, so this depends on the prefab's exact name.
    /// </summary>
    public void checkPlayerExists()
    {
        if (GameObject.Find("videoPlaner 1(Clone)") != null)
        {
            playerExists = true;
        }
        else
        {
            playerExists = false;
        }
    }

    /// <summary>
    /// Brings the controls to full alpha if they are faded, waits five seconds and fades them out.
    /// Each call schedules its own fade-out, so repeated taps overlap.
    /// </summary>
    IEnumerator FadeInAndOut()
    {
        if (controlsCanvas.GetComponent<CanvasGroup>().alpha < 1.0f)
        {

            StartCoroutine(FadeTo(1.0f, 1.0f, controlsCanvas));
        }
        yield return new WaitForSeconds(5f);
        StartCoroutine(FadeTo(0.0f, 1.0f, controlsCanvas));
    }

    /// <summary>
    /// Lerps the CanvasGroup alpha from its current value toward aValue over about aTime seconds.
    /// It does nothing when playerExists is false at the start, including calls made just after a
    /// swipe has cleared it.
    /// </summary>
    IEnumerator FadeTo(float aValue, float aTime, GameObject go)
    {

        if (playerExists)
        {
            float alpha = go.GetComponent<CanvasGroup>().alpha;
            // Example: with aTime 1 at 60 frames a second, t grows by about 0.0167 per frame and
            // the loop runs about 60 times. It stops once t reaches 1, so the last alpha set falls
            // slightly short of aValue.
            for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
            {
                float newAlpha = Mathf.Lerp(alpha, aValue, t);
                go.GetComponent<CanvasGroup>().alpha = newAlpha;
                yield return null;
            }
        }

    }

    /// <summary>
    /// Same lerp as FadeTo, but on the Image color's alpha. The color is copied, changed and
    /// written back each frame because Color is a struct.
    /// </summary>
    IEnumerator FadeImage(float aValue, float aTime, GameObject go)
    {
        if (playerExists)
        {

            {
                float alpha = go.GetComponent<Image>().color.a;

                for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
                {
                    float newAlpha = Mathf.Lerp(alpha, aValue, t);
                    Color tempColor = go.GetComponent<Image>().color;
                    tempColor.a = newAlpha;
                    go.GetComponent<Image>().color = tempColor;
                    yield return null;
                }
            }
        }
    }

    /// <summary>
    /// Fades an image's alpha and then destroys the object. Both steps are skipped when
    /// playerExists is false, in which case the object stays.
    /// </summary>
    IEnumerator FadeImageAndDestroy(float aValue, float aTime, GameObject go)
    {
        if (playerExists)
        {
            {
                float alpha = go.GetComponent<Image>().color.a;
                for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
                {
                    float newAlpha = Mathf.Lerp(alpha, aValue, t);
                    Color tempColor = go.GetComponent<Image>().color;
                    tempColor.a = newAlpha;
                    go.GetComponent<Image>().color = tempColor;
                    yield return null;
                }

            }

            // Destroyed only after the loop, so the dialog stays clickable until the fade ends.
            Destroy(go);

        }
    }


    /// <summary>
    /// Fades the given object's MeshRenderer material alpha to aValue over aTime, then destroys the
    /// instantiatedPlayer field rather than go.
    /// </summary>
    IEnumerator swipeAndDestroy(float aValue, float aTime, GameObject go)
    {
        
        
            float alpha = go.GetComponent<MeshRenderer>().material.color.a;
            
            for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
            {
                float newAlpha = Mathf.Lerp(alpha, aValue, t);
                Color tempColor = go.GetComponent<MeshRenderer>().material.color;
                tempColor.a = newAlpha;
                go.GetComponent<MeshRenderer>().material.color = tempColor;
                yield return null;
            }
       

        yield return new WaitForSeconds(0f);
        // The next showPlayer creates a fresh player, because a swipe has already set playerExists
        // to false.
        Destroy(instantiatedPlayer);

    }
    /// <summary>
    /// Clears the flag first, which lets the next row tap open a new player and makes the FadeTo
    /// started below return at once. It then empties the queue, resets listIndex and removes the
    /// player.
    /// </summary>
    IEnumerator swipeLeft()
    {
        playerExists = false;
        yield return new WaitForSeconds(0f);
        toPlayList.Clear();
        listcount = toPlayList.Count;
        listIndex = 0;
        StartCoroutine(swipeAndDestroy(0f, 1f, instantiatedPlayer));
        StartCoroutine(FadeTo(0f, 1.0f, controlsCanvas));
    }
    /// <summary>
    /// Same steps as swipeLeft. Both directions end the same way.
    /// </summary>
    IEnumerator swipeRight()
    {
        playerExists = false;
        yield return new WaitForSeconds(0f);
        toPlayList.Clear();
        listcount = toPlayList.Count;
        listIndex = 0;
        StartCoroutine(swipeAndDestroy(0f, 1f, instantiatedPlayer));
        StartCoroutine(FadeTo(0f, 1.0f, controlsCanvas));
    }
    /// <summary>
    /// Sets one turn flag per frame from input. Later checks override earlier ones, so a swipe
    /// gesture wins over a key held in the same frame.
    /// </summary>
    void swipeVideo()
    {
        // Holding A sets turnRight and holding D sets turnLeft. Both lead to the same removal of
        // the player.
        if (Input.GetKey(KeyCode.A))
        {

            turnRight = true;
            turnLeft = false;

        }
        if (Input.GetKey(KeyCode.D))
        {

            turnLeft = true;
            turnRight  = false;           
           
        }

        // Gesture checks come from swipe_script and are read every frame that swipes are allowed.
        if (swipe_script.IsSwipingLeft())
        {

            turnLeft = true;
            turnRight = false;

        }

        if (swipe_script.IsSwipingRight())
        {

            turnLeft = false;
            turnRight = true;

        }
    }

    /// <summary>
    /// Builds the interstitial and starts loading it once, when Start runs.
    /// </summary>
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";
        interstitial = new InterstitialAd(adUnitId);

        // Load an interstitial.
        interstitial.LoadAd(CreateAdRequest());

    }
    /// <summary>
    /// An ad request with the builder's default settings.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }

    /// <summary>
    /// Shows the ad only once it has loaded. Otherwise the call does nothing.
    /// </summary>
    private void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    /// <summary>
    /// Public entry used by playVideo on every second call. It only forwards to ShowInterstitial.
    /// </summary>
    public void showAd()
    {
        ShowInterstitial();
    }
}
