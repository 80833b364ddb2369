/*
 * Drives one weapon pad. Its Position, from 0 to 2, picks one of three slot positions that it
 * eases toward every frame. Slot 1 also makes it the ship's selected pad and shows the selected
 * sprite. TouchScript rewrites Position when a pad is tapped.
 */
using System;

using Boo.Lang;
using UnityEngine;

[Serializable]
public class WeaponPadScript : MonoBehaviour
{
		public string WeaponAttached = "redPad";
		public int WeaponID;
		public int PadId;
		public int Position;
		public Transform Pads;
		/// <summary>
		/// The three slot positions are captured in Start from the local positions of Pads' first
		/// three children.
		/// </summary>
		public Vector3[] DefaultPositions = new Vector3[3];
		public float smoothTime = 0.3f;
		private Vector3 velocity = Vector3.zero;
		public Transform CurrentShip;
		public Transform GameEngine;
		public Sprite[] PadsColor = new Sprite[15];


		public virtual void Start()
		{
				// PadId is 1-based, so pad 2 starts in slot 1, selected.
				Position = PadId - 1;
				for (int i = 0; i < 3; i++)
				{
						DefaultPositions.SetValue(Pads.GetChild(i).transform.localPosition, i);
				}
		}


		public virtual void Update()
		{
				// While in slot 1, this pad sets itself as the ship's SelectedPad every frame.
				if (Position == 1)
				{
						ShipController shipCont = CurrentShip.transform.GetComponent<ShipController>();
						shipCont.SelectedPad = transform;
						(transform.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = PadsColor[WeaponID];
				}
				else
				{
						// Unselected pads show the sprite after their weapon's, so WeaponID 3
						// shows sprite 4, while WeaponID 0 keeps sprite 0. WeaponID must stay at
						// most 13 to fit the 15 sprites.
						if (WeaponID != 0)
						{
								(transform.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = PadsColor[WeaponID + 1];
						}
						else
						{
								(transform.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = PadsColor[WeaponID];
						}
				}
				transform.localPosition = Vector3.SmoothDamp(transform.localPosition, DefaultPositions[Position], ref velocity, smoothTime);
		}


		public virtual void Main()
		{
		}
}
