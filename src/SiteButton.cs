/*
 * Opens the URL held in web through Application.OpenURL.
 */
using UnityEngine;

public class SiteButton : MonoBehaviour {

    public string web;

    public void  OpenSiteWW()
    {
        Application.OpenURL(web);
    }

}
