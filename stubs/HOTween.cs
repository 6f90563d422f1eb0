// Stand-in for the HOTween tween library, which no package registry serves: it tweens a Vector3 property
// of its target linearly on each engine frame.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Plugins.Core;

namespace Holoville.HOTween.Core {
	public static class TweenDelegate { public delegate void TweenCallback(); }
}

namespace Holoville.HOTween.Plugins.Core {
	// Moves a property of the target from its value when the tween began (share 0) to the end value (share 1).
	public abstract class ABSTweenPlugin {
		protected PropertyInfo property;
		public abstract void Begin(object target);
		public abstract void Apply(object target, float share);
	}
}

namespace Holoville.HOTween.Plugins {
	public class PlugVector3 : ABSTweenPlugin {
		string propertyName;
		Vector3 from, to;
		public PlugVector3(string propertyName, Vector3 endValue){ this.propertyName = propertyName; to = endValue; }
		public override void Begin(object target){
			property = target.GetType().GetProperty(propertyName);
			from = (Vector3)property.GetValue(target);
		}
		public override void Apply(object target, float share){
			property.SetValue(target, from + new Vector3((to.x - from.x) * share, (to.y - from.y) * share, (to.z - from.z) * share));
		}
	}
}

namespace Holoville.HOTween {
	public enum EaseType { Linear }
	public enum CallbackType { OnComplete }

	public class TweenParms {
		internal List<ABSTweenPlugin> plugins = new List<ABSTweenPlugin>();
		public TweenParms Prop(string propertyName, Vector3 endValue){ plugins.Add(new PlugVector3(propertyName, endValue)); return this; }
		/// <summary>
		/// The ease is ignored, so every tween is linear, unlike HOTween.
		/// </summary>
		public TweenParms Ease(EaseType easeType) => this;
	}

	public class Tweener {
		internal object target;
		internal float duration, elapsed;
		internal List<ABSTweenPlugin> plugins;
		internal TweenDelegate.TweenCallback onComplete;
		/// <summary>
		/// The type is ignored and the callback always runs on completion, unlike HOTween.
		/// </summary>
		public Tweener ApplyCallback(CallbackType callbackType, TweenDelegate.TweenCallback callback){ onComplete = callback; return this; }
	}

	// Steps the tweens on each engine frame, from an object kept across level loads.
	public class HOTween : MonoBehaviour {
		static List<Tweener> tweens = new List<Tweener>();
		static HOTween runner;

		public static Tweener To(object target, float duration, TweenParms parms){
			if (runner == null) {
				GameObject g = new GameObject("HOTween");
				DontDestroyOnLoad(g);
				runner = g.AddComponent<HOTween>();
			}
			foreach (ABSTweenPlugin p in parms.plugins) p.Begin(target);
			Tweener t = new Tweener { target = target, duration = duration, plugins = parms.plugins };
			tweens.Add(t);
			return t;
		}

		void Update(){
			// A tween whose target was destroyed is dropped.
			tweens.RemoveAll(t => t.target is Object o && o == null);
			foreach (Tweener t in tweens.ToArray()) {
				t.elapsed += Time.deltaTime;
				float share = t.elapsed >= t.duration ? 1f : t.elapsed / t.duration;
				foreach (ABSTweenPlugin p in t.plugins) p.Apply(t.target, share);
				if (share < 1f) continue;
				tweens.Remove(t);
				t.onComplete?.Invoke();
			}
		}
	}
}
