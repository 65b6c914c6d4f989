// Stand-in for DOTween (not the real library): a small working tween engine with only the
// members the game calls, advanced by UnityEngine.PlayerLoop.Frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
  public delegate void TweenCallback();
  public delegate T DOGetter<out T>();
  public delegate void DOSetter<in T>(T x);

  public enum Ease { Linear, OutQuad, OutCubic, OutQuint }
  public enum LoopType { Restart, Yoyo }
  public enum RotateMode { Fast, WorldAxisAdd }

  public class Tween {
    internal object target;
    internal float duration, delay, waited, elapsed;
    internal int loops = 1, loopsDone;
    internal LoopType loopType;
    internal Ease ease = Ease.OutQuad;
    internal TweenCallback onComplete;
    internal bool alive = true, begun;
    internal Action begin;          // reads the start value
    internal Action<float> apply;   // sets the value for an eased fraction 0..1

    internal void Advance(float dt) {
      if (!begun) {
        waited += dt;
        if (waited < delay) return;
        dt = waited - delay;
        Begin();
      }
      elapsed += dt;
      while (duration <= 0 || elapsed >= duration) {
        loopsDone++;
        if (loops >= 0 && loopsDone >= loops) {
          Complete();
          return;
        }
        if (duration <= 0) {
          elapsed = 0;
          break;
        }
        elapsed -= duration;
      }
      Apply(elapsed / duration);
    }

    void Begin() {
      begun = true;
      begin();
    }

    // Sets the value at fraction f (0..1) of the current loop.
    void Apply(float f) {
      bool back = loopType == LoopType.Yoyo && loopsDone % 2 == 1;
      apply(Eval(back ? 1 - f : f));
    }

    float Eval(float t) {
      switch (ease) {
        case Ease.Linear: return t;
        case Ease.OutCubic: return 1 - (float)Math.Pow(1 - t, 3);
        case Ease.OutQuint: return 1 - (float)Math.Pow(1 - t, 5);
        default: return 1 - (1 - t) * (1 - t);
      }
    }

    // Jumps to the end value of the last loop, stops, and calls OnComplete.
    internal void Complete() {
      if (!begun) Begin();
      alive = false;
      // An infinite tween (loops -1) is completed here like a one-loop tween, jumping to the end
      // value and calling OnComplete; in DOTween, completing an infinitely looping tween has no
      // effect.
      int last = loops > 0 ? loops - 1 : 0;
      apply(loopType == LoopType.Yoyo && last % 2 == 1 ? 0 : 1);
      onComplete?.Invoke();
    }
  }

  public class Tweener : Tween {
  }

  public static class TweenSettingsExtensions {
    public static T SetEase<T>(this T t, Ease ease) where T : Tween {
      t.ease = ease;
      return t;
    }

    public static T SetDelay<T>(this T t, float seconds) where T : Tween {
      t.delay = seconds;
      return t;
    }

    public static T SetLoops<T>(this T t, int loops, LoopType type = LoopType.Restart) where T : Tween {
      t.loops = loops == 0 ? 1 : (loops < 0 ? -1 : loops);
      t.loopType = type;
      return t;
    }

    public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween {
      t.onComplete = action;
      return t;
    }

    // An extension (as in DOTween) so that Kill on a null tween field does nothing.
    public static void Kill(this Tween t, bool complete = false) {
      if (t == null || !t.alive) return;
      if (complete) t.Complete();
      else t.alive = false;
    }
  }

  public static class DOTween {
    static readonly List<Tween> tweens = new List<Tween>();

    public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) {
      return Make(null, getter, setter, endValue, duration);
    }

    public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) {
      int start = 0;
      return Add(null, duration, () => start = getter(),
                 e => setter((int)Math.Round(start + (endValue - start) * e)));
    }

    internal static Tweener Make(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) {
      float start = 0;
      return Add(target, duration, () => start = getter(), e => setter(start + (endValue - start) * e));
    }

    internal static Tweener Add(object target, float duration, Action begin, Action<float> apply) {
      Tweener t = new Tweener { target = target, duration = duration, begin = begin, apply = apply };
      tweens.Add(t);
      return t;
    }

    internal static int KillTarget(object target) {
      int count = 0;
      foreach (Tween t in tweens) {
        if (t.alive && t.target == target) {
          t.alive = false;
          count++;
        }
      }
      return count;
    }

    // Tweens added while this runs (e.g. in an OnComplete) start at the next update.
    internal static void Update(float dt) {
      foreach (Tween t in tweens.ToArray()) {
        if (t.alive) t.Advance(dt);
      }
      tweens.RemoveAll(t => !t.alive);
    }

    internal static void Clear() {
      tweens.Clear();
    }
  }

  public static class ShortcutExtensions {
    public static Tweener DOFade(this SpriteRenderer sr, float endAlpha, float duration) {
      return DOTween.Make(sr, () => sr.color.a / 255f, a => {
        Color32 c = sr.color;
        c.a = (byte)Math.Round(Math.Clamp(a, 0f, 1f) * 255f);
        sr.color = c;
      }, endAlpha, duration);
    }

    public static Tweener DOOrthoSize(this Camera cam, float endValue, float duration) {
      return DOTween.Make(cam, () => cam.orthographicSize, v => cam.orthographicSize = v, endValue, duration);
    }

    public static Tweener DOLocalMoveX(this Transform tr, float endValue, float duration) {
      return DOTween.Make(tr, () => tr.localPosition.x, x => {
        Vector3 p = tr.localPosition;
        tr.localPosition = new Vector3(x, p.y, p.z);
      }, endValue, duration);
    }

    public static Tweener DORotate(this Transform tr, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) {
      Vector3 start = Vector3.zero;
      return DOTween.Add(tr, duration, () => start = tr.eulerAngles, e => {
        // Each Euler angle is blended directly, so a Fast rotation from 350 to 10 degrees sweeps
        // back through 180 here, whereas DOTween's Fast mode takes the short 20-degree way.
        Vector3 end = mode == RotateMode.WorldAxisAdd ? start + endValue : endValue;
        tr.eulerAngles = start + (end - start) * e;
      });
    }

    public static int DOKill(this Component c) {
      return DOTween.KillTarget(c);
    }
  }
}
