/*
 * Each public method opens one fixed external page by passing its address to Application.OpenURL.
 * No state is kept and nothing is returned, so the methods can be called in any order.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class SocialMediaLinks : MonoBehaviour
{
    public void OpenTwitter()
    {
        Application.OpenURL("https://twitter.com/ExampleStudio");
    }
    public void OpenFacebook()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudioGames/");
    }
    public void OpenInstagram()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/");
    }
    public void OpenTikTok()
    {
        Application.OpenURL("http://vm.tiktok.com/example/");
    }
    public void OpenYoutube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    public void OpenRensavia()
    {
        Application.OpenURL("https://studio.example");
    }
}
