/*
 * Fills a popup with an artifact's sprite, localized name and description, then destroys the popup
 * when it is closed.
 */
using UnityEngine;

public class ArtifactPopup : MonoBehaviour {

    public UILabel t_head;
    public UILabel t_info;

    public UISprite sp_artifact;

    bool black = true;

    public void Init(int select)
    {
        // Sprite numbers start at one while localization keys use select as is, so select 0 gives
        // Ati01 with artifactname0.
        sp_artifact.spriteName = "Ati0" + (select+1);
        t_head.text = Localization.Get("artifactname" + select);
        t_info.text = Localization.Get("artifactinfo" + select);
    }

    public void OnClose()
    {
        Destroy(this.gameObject);
    }
}
