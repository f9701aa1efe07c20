/*
 * Builds each scene in code at the moment it is loaded. Register ties the five scene names to
 * builder methods. Each builder uses the small helpers (Obj, Add, Txt, Img, Btn) to create
 * objects, attach the game's scripts, fill in their fields and hook up button listeners. Logo also
 * creates the root that holds the managers, audio, ads and purchaser. The other builders wire the
 * name entry, story, gameplay with its three pages, and ending scenes. Sprites are loaded from
 * Resources under Image/ and JSON files under TextAsset/.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes as the scripts imply them, built in code: objects, components, references,
/// inspector values, sprites from Resources and each button's onClick.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Read only when the Story scene is built. Player sets it from --test-story before any scene
    /// loads.
    /// </summary>
    public static bool TestStory;

    /// <summary>
    /// Player.Start calls this before the first LoadScene, so every scene name already has a
    /// builder when it is loaded.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("Logo", Logo);
        SceneManager.Register("Name", Name);
        SceneManager.Register("Story", Story);
        SceneManager.Register("Main", Main);
        SceneManager.Register("End", End);
    }

    /// <summary>
    /// The parent is set before SetActive. With _Active false, the object and everything later
    /// parented under it start inactive in the hierarchy.
    /// </summary>
    static GameObject Obj(string _Name, GameObject _Parent = null, bool _Active = true)
    {
        var _Obj = new GameObject(_Name);
        if (_Parent != null) _Obj.transform.SetParent(_Parent.transform);
        _Obj.SetActive(_Active);
        return _Obj;
    }

    /// <summary>
    /// Every component gets its own new object named _Name.
    /// </summary>
    static T Add<T>(string _Name, GameObject _Parent = null, bool _Active = true) where T : Component, new()
    {
        return Obj(_Name, _Parent, _Active).AddComponent<T>();
    }

    static Text Txt(string _Name, GameObject _Parent)
    {
        return Add<Text>(_Name, _Parent);
    }

    static Image Img(string _Name, GameObject _Parent, Sprite _Sprite = null, bool _Active = true)
    {
        Image _Img = Add<Image>(_Name, _Parent, _Active);
        _Img.sprite = _Sprite;
        return _Img;
    }

    /// <summary>
    /// The button sits on a new Image. When _OnClick is null, onClick starts empty; the dialog's
    /// choice buttons and the album picture slots depend on this.
    /// </summary>
    static Button Btn(string _Name, GameObject _Parent, UnityAction _OnClick, bool _Active = true)
    {
        Image _Img = Img(_Name, _Parent, null, _Active);
        Button _Btn = _Img.gameObject.AddComponent<Button>();
        if (_OnClick != null) _Btn.onClick.AddListener(_OnClick);
        return _Btn;
    }

    /// <summary>
    /// For example, Sprite("UI/Start") loads Resources/Image/UI/Start.png.
    /// </summary>
    static Sprite Sprite(string _Path)
    {
        return Resources.Load<Sprite>("Image/" + _Path);
    }

    /// <summary>
    /// For example, Json("Diary") loads Resources/TextAsset/Diary.json, or Diary.txt if there is no
    /// .json file.
    /// </summary>
    static TextAsset Json(string _Name)
    {
        return Resources.Load<TextAsset>("TextAsset/" + _Name);
    }

    /// <summary>
    /// The FadeManager gets its own root object, while its mask Image is placed under the given
    /// canvas.
    /// </summary>
    static FadeManager Fade(GameObject _Canvas)
    {
        FadeManager _Fade = Add<FadeManager>("Fade");
        _Fade.Mask = Img("FadeMask", _Canvas);
        return _Fade;
    }

    /// <summary>
    /// The mask and the dialog panel both start inactive, so the dialog's text and buttons stay out
    /// of the active-only lookups until it is shown.
    /// </summary>
    static SystemDialog Dialog(GameObject _Canvas)
    {
        SystemDialog _Dialog = Add<SystemDialog>("SystemDialog", _Canvas);
        _Dialog.Mask = Obj("DialogMask", _Canvas, false);
        _Dialog.Dialog = Obj("Dialog", _Canvas, false);
        _Dialog.Popup_Effect = _Dialog.Dialog.AddComponent<PopupEffect>();
        _Dialog.Title_Txt = Txt("DialogTitle", _Dialog.Dialog);
        _Dialog.Info_Txt = Txt("DialogInfo", _Dialog.Dialog);
        // Select_List receives the buttons in the order Yes, OK, Close. Each starts hidden and
        // with no listener.
        foreach (string _Name in new[] { "DialogYes", "DialogOK", "DialogClose" })
        {
            _Dialog.Select_List.Add(Btn(_Name, _Dialog.Dialog, null, false));
        }
        return _Dialog;
    }

    static void Logo()
    {
        // The data, story and ads managers are created inactive under this root. They are listed
        // in Singleton_arr in the order data, story, ads.
        GameObject _Root = Obj("SingletonObject");
        SingletonObject _Singleton = _Root.AddComponent<SingletonObject>();
        LocalDataManager _Data = Add<LocalDataManager>("LocalDataManager", _Root, false);
        StoryManager _Story = Add<StoryManager>("StoryManager", _Root, false);
        AdsControl _Ads = Add<AdsControl>("AdsControl", _Root, false);
        // Both ad managers share the AdsControl object. Ads_Arr puts AdMob first and Unity Ads
        // second.
        AdmobManager _Admob = _Ads.gameObject.AddComponent<AdmobManager>();
        _Admob.Android_AdId = "admob-rewarded-unit";
        _Admob.Android_Banner_AdId = "admob-banner-unit";
        _Admob.Android_Interstitial_AdId = "admob-interstitial-unit";
        _Admob.Ios_AdId = "admob-rewarded-ios";
        _Admob.Ios_Banne_AdId = "admob-banner-ios";
        _Admob.Ios_Interstitial_AdId = "admob-interstitial-ios";
        UnityAdsManager _UnityAds = _Ads.gameObject.AddComponent<UnityAdsManager>();
        _UnityAds.Android_AdId = "unity-ads-game";
        _UnityAds.Ios_AdId = "unity-ads-game-ios";
        _Ads.Ads_Arr = new AdsClass[] { _Admob, _UnityAds };
        _Singleton.Singleton_arr = new m_Singleton[] { _Data, _Story, _Ads };

        // Music and its child each get their own AudioSource. BGMControl reaches the child's
        // controller through _Child.
        GameObject _Music = Obj("Music", _Root);
        _Music.AddComponent<AudioSource>();
        BGMControl _BGM = _Music.AddComponent<BGMControl>();
        GameObject _Child = Obj("MusicChild", _Music);
        _Child.AddComponent<AudioSource>();
        _BGM._Child = _Child.AddComponent<BGMControl_Child>();
        GameObject _Sound = Obj("Sound", _Root);
        _Sound.AddComponent<AudioSource>();
        AudioControl _SE = _Sound.AddComponent<AudioControl>();
        // The Purchaser is placed under the ads object, so it also sits under the root.
        Add<Purchaser>("Purchaser", _Ads.gameObject);

        GameObject _Canvas = Obj("Canvas");
        LogoManager _Logo = Add<LogoManager>("LogoManager");
        FadeManager _Fade = Fade(_Canvas);
        _Fade.enabled = false;
        _Logo.Fade_Manager = _Fade;
        _Logo.LocalData_Manager = _Data;
        _Logo.Story_Manager = _Story;
        _Logo.Img = Img("Logo", _Canvas);
        // Start runs LogoManager.Detection. Rabbit starts hidden and, when clicked, fades to the
        // Main scene.
        _Logo.Player_Btn = Btn("Start", _Canvas, _Logo.Detection);
        _Logo.Rabbit_Btn = Btn("Rabbit", _Canvas, () => _Fade.FadeOut("Main"), false);
        _Logo.startImg = Sprite("UI/Start");
        _Logo.AgainPlayBtn_Img = Sprite("UI/Replay");
        // The component of type test is attached to an object named "Test". It shares the data
        // manager and the sound controller created above.
        test _Test = Add<test>("Test");
        _Test.LocalData_Manager = _Data;
        _Test.SE = _SE;
    }

    /// <summary>
    /// PlayerName and PetName are the Text objects that Player's type command fills. OK then runs
    /// CreatName.Determine.
    /// </summary>
    static void Name()
    {
        GameObject _Canvas = Obj("Canvas");
        CreatName _Creat = Add<CreatName>("CreatName");
        _Creat.Name_Txt = Txt("PlayerName", _Canvas);
        _Creat.PetName_Txt = Txt("PetName", _Canvas);
        _Creat.Fade_Manager = Fade(_Canvas);
        Btn("OK", _Canvas, _Creat.Determine);
        Dialog(_Canvas);
    }

    static void Story()
    {
        GameObject _Canvas = Obj("Canvas");
        // In test mode, a TestStory component holding TestStory.json is created before
        // StoryPlayer, and StoryPlayer.IsTest is set to match.
        if (TestStory)
        {
            Add<TestStory>("TestStory").TestText = Json("TestStory");
        }
        StoryPlayer _Player = Add<StoryPlayer>("StoryPlayer");
        _Player.IsTest = TestStory;
        _Player.Pic_Json = Json("StoryPicture");
        Dialog _Dialog = Add<Dialog>("Dialog", _Canvas);
        _Dialog.View = Img("View", _Canvas);
        _Dialog.Name_Txt = Txt("Name", _Canvas);
        _Dialog.Dialog_Txt = Txt("Text", _Canvas);
        _Dialog.Date_Text = Txt("Time", _Canvas);
        // The next-page marker starts hidden and animates at speed 2. StoryPlayer receives its
        // object rather than the component.
        NextPointAnimation _Point = Add<NextPointAnimation>("NextPoint", _Canvas, false);
        _Point.speed = 2;
        _Player.NextPoint = _Point.gameObject;
        // A click on Next runs StoryPlayer.Skip.
        Btn("Next", _Canvas, _Player.Skip);

        // The date card already has an Image, so its Button is added directly instead of through
        // Btn. The card starts hidden.
        Image _Card = Img("DateCard", _Canvas, null, false);
        DateMovie _Date = _Card.gameObject.AddComponent<DateMovie>();
        _Card.gameObject.AddComponent<Button>().onClick.AddListener(_Date.Click);
        _Date.Img = _Card;
        _Date.Story_Player = _Player;
        // txt_List holds the texts in the order year, month, day.
        _Date.txt_List = new List<Text> { Txt("Year", _Card.gameObject), Txt("Month", _Card.gameObject), Txt("Day", _Card.gameObject) };
        _Player.Date_Movie = _Date;
    }

    static void Main()
    {
        // Camera.main looks up the first Camera object, so this camera is the one the Main scene's
        // scripts get.
        Add<Camera>("Camera");
        GameObject _Canvas = Obj("Canvas");
        SystemDialog _SystemDialog = Dialog(_Canvas);

        GameObject _Rabbit = Obj("Rabbit");
        RabbitManager _RabbitManager = _Rabbit.AddComponent<RabbitManager>();
        GameObject _Sprite = Obj("RabbitSprite", _Rabbit);
        Animator _Anim = _Sprite.AddComponent<Animator>();
        _Sprite.AddComponent<RabbitAnim>().Rabbit_Manager = _RabbitManager;
        // Triggers ch1 to ch4 each run for 2 seconds and then call ActionOver on RabbitSprite's
        // components, which include RabbitAnim. At 60 frames per second that is 120 frames.
        for (int i = 1; i <= 4; i++)
        {
            _Anim.Events["ch" + i] = (2f, "ActionOver");
        }
        _RabbitManager.Anim = _Anim;
        _RabbitManager.currentAnim = "Idle";
        _RabbitManager.RangeX = new Vector2(-2, 2);
        _RabbitManager.RangeY = new Vector2(-3, 1);
        _RabbitManager.TakePhoto_Btn = Btn("Photo", _Canvas, _RabbitManager.TakePhoto);
        // The Photo button follows the rabbit's transform with a spacing of 1.5.
        Follow _Follow = _RabbitManager.TakePhoto_Btn.gameObject.AddComponent<Follow>();
        _Follow.Target = _Rabbit.transform;
        _Follow.Space = 1.5f;
        // The flash Image sits on the flash object itself. It starts fully transparent and the
        // FlashAnim starts disabled.
        FlashAnim _Flash = Add<FlashAnim>("Flash", _Canvas);
        _Flash.Img = _Flash.gameObject.AddComponent<Image>();
        _Flash.Img.color = Color.clear;
        _Flash.speed = 2;
        _Flash.enabled = false;
        _RabbitManager.Flash_Anim = _Flash;

        GamePlay _Game = Add<GamePlay>("GamePlay");
        _Game.IsClick = true;
        _Game.Target = _Rabbit;
        ProgressBarControl _Bar = Add<ProgressBarControl>("ProgressBar", _Canvas);
        // All three bar fields are set to this same array instance, so a change made through one
        // field is seen through the other two.
        Sprite[] _BarSprites = { Sprite("UI/Bar0"), Sprite("UI/Bar1"), Sprite("UI/Bar2") };
        _Bar.Background_Arr = _Bar.Mask_Arr = _Bar.OutLine_Arr = _BarSprites;
        _Bar.Bar = _Bar.gameObject.AddComponent<Slider>();
        _Bar.txt = Txt("Progress", _Bar.gameObject);
        _Bar.Bg = Img("BarBackground", _Bar.gameObject);
        _Bar.Mask = Img("BarMask", _Bar.gameObject);
        _Bar.OutLine = Img("BarOutline", _Bar.gameObject);
        _Bar.Fill_Area = Obj("FillArea", _Bar.gameObject);
        _Bar.OverPoint = Obj("OverPoint", _Bar.gameObject, false);
        _Game.ProgressBar_Control = _Bar;

        NumPool _Pool = Add<NumPool>("NumPool", _Canvas);
        // The Num template sits under an inactive Prefabs object. It is therefore never active in
        // the hierarchy and never appears in Player's lookups or screen listing.
        GameObject _Prefab = Obj("Num", Obj("Prefabs", null, false));
        _Prefab.AddComponent<Num>().Txt = _Prefab.AddComponent<Text>();
        _Pool.NumObj = _Prefab;
        _Game.Num_Pool = _Pool;

        AdsBtnGroup _AdsGroup = Add<AdsBtnGroup>("AdsGroup", _Canvas);
        _AdsGroup.Auto_btn = Btn("Auto", _AdsGroup.gameObject, _Game.ShowAutoAds);
        _AdsGroup.Turbo_btn = Btn("Turbo", _AdsGroup.gameObject, _Game.ShowTurboAds);
        // Turbo_Level receives TurboLight1 to TurboLight5 in order.
        for (int i = 1; i <= 5; i++)
        {
            _AdsGroup.Turbo_Level.Add(Obj("TurboLight" + i, _AdsGroup.gameObject));
        }
        _Game.AD_BtnGroup = _AdsGroup.gameObject;
        _Game.AdsBtn_Group = _AdsGroup;
        // Continue starts hidden and runs GamePlay.PlayStory. GamePlay keeps its object, not the
        // Button.
        _Game.ContinueBtn = Btn("Continue", _Canvas, _Game.PlayStory, false).gameObject;

        DataDisplay _Display = Add<DataDisplay>("DataDisplay", _Canvas);
        _Display.ProgressBar_Control = _Bar;
        _Display.Chapter_txt = Txt("Chapter", _Canvas);
        ActionMenu _Menu = Add<ActionMenu>("ActionMenu", _Canvas);
        for (int i = 1; i <= 4; i++)
        {
            // Each lambda captures its own copy of i. Without the copy, all four lambdas would
            // share the loop variable and see 5 once the loop ends.
            int _Action = i;
            _Menu.Btn_List.Add(Btn("Action" + i, _Menu.gameObject, () => _RabbitManager.PlayAction(_Action)));
        }
        // The background music controller and the settings page share the one SystemDialog built
        // above.
        Add<MainBGMControl>("MainBGMControl").System_Dialog = _SystemDialog;

        PageControl _Pages = Add<PageControl>("PageControl", _Canvas);
        _Pages.Player = _Rabbit;
        _Pages.PageMask = Obj("PageMask", _Canvas, false);
        Btn("Share", _Canvas, _Pages.ShareFB);

        PicturePage _Album = Add<PicturePage>("AlbumPage", _Canvas, false);
        PictureInfo _Info = Add<PictureInfo>("PictureInfo", _Canvas, false);
        _Info.Img = Img("InfoPicture", _Info.gameObject);
        _Info.BigImg_Obj = Obj("BigPicture", _Canvas, false);
        _Info.Big_Img = _Info.BigImg_Obj.AddComponent<Image>();
        _Info.AdsObj = Obj("AdSpace", _Canvas);
        Btn("ShowBig", _Info.gameObject, _Info.ShowBigImg);
        Btn("CloseBig", _Info.BigImg_Obj, _Info.CloseBigImg);
        Btn("ShareFB", _Info.gameObject, _Info.ShareToFB);
        Btn("ShareTweet", _Info.gameObject, _Info.ShareTweet);
        Btn("CloseInfo", _Info.gameObject, _Info.Close);
        AnimInfo _AnimInfo = Add<AnimInfo>("AnimInfo", _Canvas, false);
        _AnimInfo.Anim = Add<Animator>("PosePreview", _AnimInfo.gameObject);
        _AnimInfo.Title_txt = Txt("PoseTitle", _AnimInfo.gameObject);
        _AnimInfo.Info_txt = Txt("PoseInfo", _AnimInfo.gameObject);
        Btn("ClosePose", _AnimInfo.gameObject, _AnimInfo.Close);
        // Index 0 is the story book and index 1 the pose book. The tab buttons' ChangeBook(0) and
        // ChangeBook(1) use the same numbering.
        _Album.PicBook_Arr = new[] { Obj("StoryBook", _Album.gameObject), Obj("PoseBook", _Album.gameObject) };
        _Album.StoryPictureListJson = Json("StoryPicture");
        _Album.AnimPictureListJson = Json("AnimPicture");
        _Album.StoryPicture_Info = _Info;
        _Album.Anim_Info = _AnimInfo;
        _Album.UnLock_Img = Sprite("UI/Lock");
        _Album.Index_txt_A = Txt("StoryPage", _Album.PicBook_Arr[0]);
        _Album.Index_txt_B = Txt("PosePage", _Album.PicBook_Arr[1]);
        // Six story slots and six pose slots are created. _Story and _Pose are declared inside the
        // loop body, so each listener opens its own slot.
        for (int i = 1; i <= 6; i++)
        {
            PictureClass _Story = Btn("Story" + i, _Album.PicBook_Arr[0], null).gameObject.AddComponent<PictureClass>();
            _Story.GetComponent<Button>().onClick.AddListener(() => _Info.ShowInfo(_Story));
            _Album.StoryPictureObj_List.Add(_Story);
            PictureClass _Pose = Btn("Pose" + i, _Album.PicBook_Arr[1], null).gameObject.AddComponent<PictureClass>();
            _Pose.GetComponent<Button>().onClick.AddListener(() => _AnimInfo.ShowAnimInfo(_Pose));
            _Album.AnimPictureObj_List.Add(_Pose);
        }
        Btn("StoryTab", _Album.gameObject, () => _Album.ChangeBook(0));
        Btn("PoseTab", _Album.gameObject, () => _Album.ChangeBook(1));
        Btn("AlbumNext", _Album.gameObject, _Album.Next);
        Btn("AlbumPrevious", _Album.gameObject, _Album.Previous);
        // The page indices 0, 1 and 2 (album, diary, settings) follow the order of Page_List set
        // further down.
        Btn("CloseAlbum", _Album.gameObject, () => _Pages.ClosePage(0));

        DiaryPage _Diary = Add<DiaryPage>("DiaryPage", _Canvas, false);
        _Diary.DiaryDataJson = Json("Diary");
        _Diary.Title_txt = Txt("DiaryTitle", _Diary.gameObject);
        _Diary.Date_txt = Txt("DiaryDate", _Diary.gameObject);
        _Diary.Info_txt = Txt("DiaryText", _Diary.gameObject);
        Btn("DiaryNext", _Diary.gameObject, _Diary.Next);
        Btn("DiaryPrevious", _Diary.gameObject, _Diary.Previous);
        Btn("CloseDiary", _Diary.gameObject, () => _Pages.ClosePage(1));

        SettingPage _Settings = Add<SettingPage>("SettingPage", _Canvas, false);
        _Settings.IAP_Button = Btn("RemoveAds", _Settings.gameObject, _Settings.RemoveAds);
        _Settings.Restore_Button = Btn("Restore", _Settings.gameObject, _Settings.Restore);
        // In each toggle array, index 0 is the On button and index 1 the Off button.
        _Settings.BGM_Toggle = new[] { Btn("MusicOn", _Settings.gameObject, () => _Settings.SettingBGM(true)), Btn("MusicOff", _Settings.gameObject, () => _Settings.SettingBGM(false)) };
        _Settings.SE_Toggle = new[] { Btn("SoundOn", _Settings.gameObject, () => _Settings.SettingSE(true)), Btn("SoundOff", _Settings.gameObject, () => _Settings.SettingSE(false)) };
        _Settings.System_Dialog = _SystemDialog;
        _Settings.ThanksPage = Obj("ThanksPage", _Canvas, false);
        Txt("Thanks", _Settings.ThanksPage).text = "感謝遊玩";
        Btn("CloseThanks", _Settings.ThanksPage, _Settings.CloseThanksPage);
        Btn("ShowThanks", _Settings.gameObject, _Settings.ShowThanksPage);
        Btn("Studio", _Settings.gameObject, _Settings.LinkToFB);
        Btn("CloseSettings", _Settings.gameObject, () => _Pages.ClosePage(2));

        // This order fixes the indices used by OpentPage and ClosePage.
        _Pages.Page_List.AddRange(new PageClass[] { _Album, _Diary, _Settings });
        Btn("Album", _Canvas, () => _Pages.OpentPage(0));
        Btn("Diary", _Canvas, () => _Pages.OpentPage(1));
        Btn("Settings", _Canvas, () => _Pages.OpentPage(2));
    }

    /// <summary>
    /// The ending scene: a skip button, a fade image and a timeline that shows captions over
    /// pictures.
    /// </summary>
    static void End()
    {
        GameObject _Canvas = Obj("Canvas");
        EndSceneManager _End = Add<EndSceneManager>("EndSceneManager");
        _End.Pic_Json = Json("StoryPicture");
        Btn("Skip", _Canvas, _End.Skip);
        Img("EndFade", _Canvas).gameObject.AddComponent<EndFade>();

        // Captions are shown through a TextMesh, not a UI Text; Player's screen command falls back
        // to reading it.
        FadeImgAnim _Anim = Add<FadeImgAnim>("FadeImgAnim");
        _Anim.Img_A = Add<SpriteRenderer>("ImageA", _Anim.gameObject);
        _Anim.Img_B = Add<SpriteRenderer>("ImageB", _Anim.gameObject);
        _Anim.Txt = Add<TextMesh>("Caption", _Anim.gameObject);
        PlayableDirector _Timeline = Add<PlayableDirector>("Timeline");
        // The key matches each clip's exposedName, "FadeImg", so every clip's reference resolves
        // to _Anim.
        _Timeline.Bindings["FadeImg"] = _Anim;
        string[] _Captions = { "那一年的雨天，^我們相遇了。", "謝謝你，^陪我走過這段日子。" };
        for (int i = 0; i < _Captions.Length; i++)
        {
            // Both clips show the same two pictures and differ only in their caption and Index.
            var _Clip = new MovieTest
            {
                FadeImg_Anim = new ExposedReference<FadeImgAnim> { exposedName = "FadeImg" },
                Info_str = _Captions[i],
                str_timer = 2,
                str_speed = 0.1f,
                str_Delay = 0.5f,
                str_color = Color.white,
                Img_Arr = new[] { Resources.Load<Sprite>("Image/Picture/Picture23"), Resources.Load<Sprite>("Image/Picture/Picture24") },
                Index = i,
            };
            // The first value steps by 5 per clip, the same as the second value 5. For i = 0 and 1
            // it gives 1 and 6.
            _Timeline.Clips.Add((1 + i * 5f, 5f, _Clip));
        }
    }
}
