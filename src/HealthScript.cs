/*
 * Draws a health bar over this object in OnGUI while play runs and renderObject is visible.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour
{
		
		public Vector2 positionOffset = Vector2.zero;
		public Texture2D bgTexture;
		public Texture2D barTexture;
		public float width = 28;
		public float height = 4;
		private float health;
		public GameObject renderObject;
		void Start ()
		{
		
		}
		
		void OnGUI ()
		{
				if (Constants.isGameOver) {
						return;
				}

				if (Time.timeScale == 0) {
						return;
				}

				// The bar is drawn 0.01 above the offset, which stays as set.
				Vector2 offset = new Vector2 (positionOffset.x, positionOffset.y - 0.01f);
		Vector3 pos = Camera.main.WorldToScreenPoint (transform.position);
		// Screen coordinates start at the bottom and GUI coordinates at the top, so y is flipped.
		pos.y = Screen.height - pos.y;
				if(this.renderObject.renderer!=null) {
				if (this.renderObject.renderer.isVisible) {
									
						GUI.DrawTexture (new Rect (pos.x + offset.x, pos.y + offset.y, width, height + 4), bgTexture, 
					                ScaleMode.StretchToFill, true, 0);
						// The bar sits 2 pixels inside a background 4 pixels taller. Its width is
						// width times health, so health 0.5 with width 28 draws 14 pixels.
						GUI.DrawTexture (new Rect (pos.x + offset.x, pos.y + offset.y + 2, width * health, height), barTexture, 
					                ScaleMode.StretchToFill, true, 0);
				}
				}
		}
	/// <summary>
	/// Negative health is stored as 0; there is no upper clamp.
	/// </summary>
	public void setHealth(float pHealth) {
		health = pHealth <= 0 ? 0 : pHealth;
	}

}
