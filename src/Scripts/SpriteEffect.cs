/*
 * Each frame, scales this child against its parent so it sits inset by outline, and can match one
 * axis to the parent's other axis.
 */
using UnityEngine;

public class SpriteEffect : MonoBehaviour
{
	public float outline;
	public bool maintainX, maintainY;
	void Update ()
	{
        if (transform.parent.localScale.x != 0 && transform.parent.localScale.y != 0) {
            if (outline != 0) {
                
                // For example, outline 0.1 and parent (2, 0.5) give a reduction of (0.05, 0.2) and
                // a scale of (0.95, 0.8), so the child is 0.1 smaller than its parent on each
                // axis.
                Vector2 reduction = new Vector2(outline / transform.parent.localScale.x , outline / transform.parent.localScale.y);
			    transform.localScale = Vector2.one - reduction;
            }

            if (maintainY) {
                transform.localScale = new Vector2(transform.localScale.x, 1/transform.parent.localScale.y*transform.parent.localScale.x);
            }
            if (maintainX) {
                transform.localScale = new Vector2(1/transform.parent.localScale.x*transform.parent.localScale.y, transform.localScale.y);
            }
        }
	}


}
