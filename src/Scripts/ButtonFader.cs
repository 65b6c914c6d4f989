/*
 * Fades a gray cover to alpha 187/255 or 0 in 0.2 s; its collider is on only while gray.
 */
using DG.Tweening;
using UnityEngine;

public class ButtonFader : MonoBehaviour
{
    public void EnableGray(bool gray)
    {
        SpriteRenderer cover = GetComponent<SpriteRenderer>();
        cover.DOKill();
        cover.DOFade(gray ? 187f / 255f : 0f, 0.2f);
        GetComponent<BoxCollider2D>().enabled = gray;
    }
}
