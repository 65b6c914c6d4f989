/*
 * Toggles the case picker: the first call activates it and fades in to alpha 187/255, and the next
 * fades it out in 0.3 s and then deactivates it. DOKill cancels any fade still running.
 */
using DG.Tweening;
using UnityEngine;

public class CaseScreenFade : MonoBehaviour
{
    bool shown;

    public void ScreenFadeOut()
    {
        SpriteRenderer cover = GetComponent<SpriteRenderer>();
        cover.DOKill();
        if (!shown)
        {
            gameObject.SetActive(true);
            cover.DOFade(187f / 255f, 0.3f);
        }
        else
        {
            cover.DOFade(0f, 0.3f).OnComplete(() => { gameObject.SetActive(false); });
        }
        shown = !shown;
    }
}
