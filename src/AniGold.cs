/*
 * Plays one DOTween sequence on enable: golds scatter, the ruby's parent drops in, golds spin,
 * then fly one by one toward a point below the ruby and fade, and the ruby's parent finally rises.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AniGold : MonoBehaviour
{
    public Transform[] golds;
    public Transform ruby;

    private void OnEnable()
    {
        GoldMoving();
    }

    private void GoldMoving()
    {
        var s = DOTween.Sequence();
        for (int i = 0; i < golds.Length; i++)
        {
            var x = golds[i].position.x + Random.Range(-40, 70);
            var y = golds[i].position.y + Random.Range(30, 60);
            s.Insert(0f, golds[i].DOLocalMove(new Vector3(x, y, 0), 0.8f));
        }
        // From() starts it 2 units higher, settling at its current y; the grandparent is shown
        // when this tween starts.
        s.Insert(1f, ruby.parent.transform.DOMoveY(ruby.parent.transform.position.y+2f, 0.5f).From().OnStart(() => {
            ruby.parent.parent.gameObject.SetActive(true);
        }));
        for (int i = 0; i < golds.Length; i++)
        {
            // Six 0.2s yoyo flips last 1.2s, ending at 2.1s.
            s.Insert(0.9f, golds[i].DORotateQuaternion(Quaternion.Euler(new Vector3(0, 180, 0)), 0.2f).SetLoops(6, LoopType.Yoyo).SetEase(Ease.Linear));
            var pos = golds[i].transform.TransformPoint(ruby.position - new Vector3(0, 2, 0));
            var pos2 = transform.InverseTransformPoint(pos);
            // Staggered 0.2s per index: gold 1 moves at 2.4s and fades at 2.9s.
            s.Insert(2.2f + 0.2f * i, golds[i].DOMove(pos2, 0.7f).SetEase(Ease.InQuart));
            s.Insert(2.7f + 0.2f * i, golds[i].GetComponent<Image>().DOFade(0, 0.5f));
        }
        s.Insert(4.5f,
            ruby.parent.transform.DOMoveY(ruby.parent.transform.position.y + 2f, 0.5f));
    }
}
