/*
 * Turns a held, still touch into a weapon-pad selection. It casts a ray from MainCam through the
 * touch point and traces it with this object's LineRenderer. When the ray hits a child of Pads
 * whose Position is not 1, it plays WeaponChange and reassigns the pads' Position values so the
 * hit pad takes slot 1. Each WeaponPadScript then moves and recolours itself from its Position.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class TouchScript : MonoBehaviour
{
		public Transform HitObject;
		public Transform MainCam;
		public LineRenderer Myline;
		public Transform Pads;
		public Vector2 TouchedPosition;
		public AudioClip WeaponChange;
		public AudioClip PerkCollect;


		public virtual void Start()
		{
		}


		public virtual void Update()
		{
				if (Input.touchCount > 0)
				{
						// Only a held, still first finger selects.
						if (Input.GetTouch(0).phase == TouchPhase.Stationary)
						{
								TouchedPosition = Input.GetTouch(0).position;
								RaycastHit hit = default(RaycastHit);
								Ray ray = MainCam.camera.ScreenPointToRay(new Vector3(TouchedPosition.x, TouchedPosition.y, 0));
								Debug.DrawRay(ray.origin, ray.direction * 10, Color.yellow);
								// The raycast reaches 1000 units, while the debug ray above only
								// draws the first 10.
								if (Physics.Raycast(ray, out hit, 1000f))
								{
										// The line is drawn from the ray origin to the hit point.
										Myline = transform.GetComponent(typeof(LineRenderer)) as LineRenderer;
										Myline.SetPosition(0, ray.origin);
										Myline.SetPosition(1, hit.point);
										HitObject = hit.transform;
										// Only direct children of Pads count as weapon pads, and
										// only one not yet selected, so a held finger plays the
										// change sound once.
										if (HitObject.parent == Pads && HitObject.GetComponent<WeaponPadScript>().Position != 1)
										{
												Pads.audio.clip = WeaponChange;
												Pads.audio.Play();
												WeaponPadScript padComponent = hit.transform.GetComponent<WeaponPadScript>();
												padComponent.Position = 1;
												// The other pads take slots 0 and 2 in child order.
												// The first one gets 0 and bumps newPos to 1, and
												// the next sees a non-zero value and gets 2. For
												// example, hitting child 1 gives child 0 slot 0 and
												// child 2 slot 2.
												int newPos = 0;
												// Pads needs at least three children, each carrying
												// a WeaponPadScript.
												for (int i = 0; i < 3; i++)
												{
														if (Pads.GetChild(i).transform != HitObject.transform)
														{
																WeaponPadScript otherPad = Pads.GetChild(i).transform.GetComponent<WeaponPadScript>();
																if (newPos != 0)
																{
																		newPos = 2;
																		otherPad.Position = newPos;
																}
																else
																{
																		otherPad.Position = newPos;
																		newPos++;
																}
														}
												}
										}
								}
						}
				}
		}


		public virtual void Main()
		{
		}
}
