/*
 * Eases this object's x and y toward the target's x and y every frame while leaving z as it is, so
 * it trails the target with a lag of roughly smoothTime seconds.
 */
using UnityEngine;
using System;

[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
		public Transform target;
		public float smoothTime = 0.3f;
		private Transform thisTransform;
		/// <summary>
		/// These per-axis speeds are read and written back by SmoothDamp, so they must persist
		/// between frames or the easing restarts from rest.
		/// </summary>
		private Vector2 velocity;


		public virtual void Start()
		{
				thisTransform = transform;
		}


		public virtual void Update()
		{
				float newpox;
				Vector3 newpos;
				float pozy;
				Vector3 newposy;
				// X is damped and written before y is read, so each axis eases on its own.
				newpox = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
				newpos = thisTransform.position;
				newpos.x = newpox;
				thisTransform.position = newpos;
				pozy = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
				newposy = thisTransform.position;
				newposy.y = pozy;
				thisTransform.position = newposy;
		}


		public virtual void Main()
		{
		}
}
