using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SDKIncentMobusi : MonoBehaviour {

    public static string urlOffer = null;
    public static string nameOffer;
    public static string imageOffer;
    public static Sprite spriteIcon;

    public GameObject botonApp;
    public GameObject icon;
    public GameObject nameText;

    private char separator = '#';

    /// <summary>
    /// Expects "url#image#name"; DataPos gives the index of each field.
    /// </summary>
    public void OFFER_RECEIVED(string url)
    {
        string[] cadenaDesgloce = url.Split(separator);
        // With fewer than three fields the name and image are left as before and no icon is
        // loaded.
        if (cadenaDesgloce.Length > 2)
        {
            nameOffer = cadenaDesgloce[(int)DataPos.NAME];
            imageOffer = cadenaDesgloce[(int)DataPos.IMAGE];
            LoadImage();
        }
        // The first field is the URL; a reply without '#' is the URL itself.
        urlOffer = cadenaDesgloce[(int)DataPos.URL];
        // An empty reply hides the offer button; any other reply shows it.
        if (urlOffer.Equals(string.Empty))
        {
            botonApp.SetActive(false);
        }
        else
        {
            botonApp.SetActive(true);
        }
    }

    public void TOKEN_RECEIVED(string num)
    {
    }

    public void LoadImage()
    {
        StartCoroutine(RealLoadImage());
    }

    IEnumerator RealLoadImage()
    {
        WWW imageURLWWW = new WWW(imageOffer);
        yield return imageURLWWW;
        // The sprite is only replaced when a texture arrived; otherwise the previous spriteIcon
        // stays.
        // Each read of WWW.texture makes a new texture, so it is read once.
        Texture2D texture = imageURLWWW.texture;
        if (texture != null)
        {
            // Pivot (0.5, 0.5) centres the sprite; the rect covers the full texture, e.g. 128x128
            // pixels.
            spriteIcon = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
        yield return null;
        
    }

    // Posiciones de cada dato dentro de la oferta recibida
    private enum DataPos
    {
        URL = 0,
        IMAGE = 1,
        NAME = 2,
    }
}
