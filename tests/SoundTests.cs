/*
 * Checks background music and dialogs on Main. BGMControl fades between the chapter's tracks,
 * resets to BGM00, fades out and back in, and brings its child track in and out. Playback is read
 * from the written output and from the AudioSource state on the Music and MusicChild objects.
 * DialogTests checks that each mode shows its buttons, that the buttons run their actions, and
 * that a bare SetMessage pops the dialog up from zero scale.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void J16_MusicFadesToTheChaptersTrackAndResetsAndFadesOut()
    {
        // Chapter 4 fades to bgm_05 within a second of Main loading.
        StartIn("Main", 4);
        Do("wait 1");
        Assert.Contains("Music plays bgm_05", Output());
        BGMControl _BGM = Find<BGMControl>();
        // ResetBGM goes back to BGM00 at full volume.
        _BGM.ResetBGM();
        Do("wait 1.2");
        Assert.Contains("Music plays BGM00", Output());
        Assert.Equal(1f, Named("Music").GetComponent<AudioSource>().volume);
        // FadeOut stops playback within a second, and SetBGM brings the track back to near full
        // volume.
        _BGM.FadeOut();
        Do("wait 1");
        Assert.False(Named("Music").GetComponent<AudioSource>().isPlaying);
        _BGM.SetBGM("BGM00");
        Do("wait 1.2");
        Assert.True(Named("Music").GetComponent<AudioSource>().isPlaying);
        Assert.True(Named("Music").GetComponent<AudioSource>().volume > 0.99f);

        // The child track fades out with a single track and back in when asked for again.
        _BGM.SetBGM("bgm_04", "rain");
        Do("wait 2");
        _BGM.SetBGM("bgm_05");
        Do("wait 2");
        Assert.False(Named("MusicChild").GetComponent<AudioSource>().isPlaying);
        _BGM.SetBGM("bgm_04", "rain");
        Do("wait 2");
        Assert.True(Named("MusicChild").GetComponent<AudioSource>().isPlaying);
        Assert.True(Named("MusicChild").GetComponent<AudioSource>().volume > 0.99f);

        // Chapter 3, story 20 leaves the music with no clip at all.
        StartIn("Main", 3, 20);
        Do("wait 1");
        Assert.Null(Named("Music").GetComponent<AudioSource>().clip);
    }
}

public class DialogTests : GameTest
{
    [Fact]
    public void J28_DialogModesRunTheirActionsAndReopenWithThePopup()
    {
        StartIn("Main");
        SystemDialog _Dialog = Find<SystemDialog>();
        bool _A = false, _B = false;
        // Mode 0 shows Yes and Close; Yes runs the action but leaves the dialog open until Close.
        _Dialog.SetMessage("標題", "內容", 0, () => _A = true);
        Assert.True(Named("DialogYes").activeSelf && Named("DialogClose").activeSelf);
        Assert.False(Named("DialogOK").activeSelf);
        Do("click DialogYes");
        Assert.True(_A);
        Assert.True(Named("Dialog").activeSelf);
        Do("click DialogClose");
        Assert.False(Named("Dialog").activeSelf);

        // Mode 1 shows only OK, and _A was true, so finding it false shows OK ran the action.
        _Dialog.SetMessage(string.Empty, "內容", 1, () => _A = false);
        Assert.True(Named("DialogOK").activeSelf);
        Assert.False(Named("DialogYes").activeSelf || Named("DialogClose").activeSelf);
        Do("click DialogOK");
        Assert.False(_A);

        // Close runs only the second action and shuts the dialog.
        _Dialog.SetMessage("標題", "內容", 0, () => _A = true, () => _B = true);
        Do("click DialogClose");
        Assert.True(_B);
        Assert.False(_A);
        Assert.False(Named("Dialog").activeSelf);

        // With no arguments the dialog and mask open at zero scale and grow to full size within 2
        // seconds, after which PopupEffect disables itself.
        _Dialog.SetMessage();
        Assert.True(Named("Dialog").activeSelf);
        Assert.True(Named("DialogMask").activeSelf);
        Assert.Equal(Vector3.zero, Named("Dialog").transform.localScale);
        Do("wait 2");
        Assert.Equal(Vector3.one, Named("Dialog").transform.localScale);
        Assert.False(Named("Dialog").GetComponent<PopupEffect>().enabled);
    }
}
