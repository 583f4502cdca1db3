/*
 * Downloads a texture: LoadTexture stores the URL and starts a coroutine that waits for the WWW
 * request, then dispatches "loaded" with the resulting texture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class WPN_TextureLoader : EventDispatcher {

    private string _url;

    public static WPN_TextureLoader Create () {
        return new GameObject ("WPN_TextureLoader").AddComponent<WPN_TextureLoader> ();
    }

    public void LoadTexture (string url) {
        _url = url;
        StartCoroutine (LoadCoroutin ());
    }

    private IEnumerator LoadCoroutin () {

        WWW www = new WWW (_url);
        yield return www;
        dispatch ("loaded", www.texture);
    }

}
