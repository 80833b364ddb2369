/*
 * Eases this object's y toward a fixed height of 20 over about 3.5 seconds, keeping x and z, with
 * velocity carrying the damping speed between frames.
 */
using System;

using Boo.Lang;
using UnityEngine;

[Serializable]
public class testScript : MonoBehaviour
{
		public float smoothTime = 3.5f;
		public float velocity;


		public virtual void Start()
		{
		}


		public virtual void Update()
		{
				float yy = Mathf.SmoothDamp(transform.position.y, 20, ref velocity, smoothTime);
				transform.position = new Vector3(transform.position.x, yy, transform.position.z);
		}


		public virtual void Main()
		{
		}
}
