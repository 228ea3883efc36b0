using UnityEngine;

public class ConfigureSuspension : MonoBehaviour 
{
	public float angleLimit = 30f;
	private HingeJoint2D hingeJoint;
	private WheelJoint2D wheelJoint;
	private Transform child;
	private GameObject selectedWheel;
	private bool mouseButtonUp;


	void Start () 
	{
		hingeJoint = GetComponent<HingeJoint2D>();
		wheelJoint = GetComponent<WheelJoint2D>();
		child = transform.FindChild("SuspensionSprite");
		// Requires a parent with a Rigidbody2D, because the hinge ties the suspension to it.
		hingeJoint.connectedBody = transform.parent.GetComponent<Rigidbody2D>();
	}
		
	void Update () 
	{
		// Se encarga de actualizar la suspensión tras colocarla
		if(Input.GetMouseButtonUp(0) && !mouseButtonUp)
		{
			// Busca la rueda señalada y posiciona la suspensión entre medias de la cuerpo y la rueda
			selectedWheel = GameObject.FindWithTag("Selected");
			if(selectedWheel)
			{
				wheelJoint.connectedBody = selectedWheel.GetComponent<Rigidbody2D>();
				// The anchor sits below the pivot at 1.2 times the sprite's current local height.
				wheelJoint.anchor = new Vector2(0, -child.localScale.y*1.2f);

				// Cálculos entorno a la rotación de la suspensión
				float angle = Vector2.Angle(transform.position - selectedWheel.transform.position, Vector2.up);
				Quaternion rotation;
				// Vector2.Angle is unsigned, so the side the wheel is on picks the sign.
				if(transform.position.x < selectedWheel.transform.position.x)
				{
					rotation = Quaternion.Euler(0,0,angle);
				}
				else
				{
					rotation = Quaternion.Euler(0,0,-angle);
				}
				transform.localRotation = rotation;
				
				// Límites de giro de la articulación
				float z = rotation.eulerAngles.z;
				// eulerAngles.z lies in [0,360); it is mapped to (-180,180], so 330 becomes -30.
				if(z > 180) 
					z -= 360;
				JointAngleLimits2D limits = new JointAngleLimits2D();
				// The limits centre on the negated mount angle, allowing angleLimit either way;
				// e.g. z 20 gives -50 to 10.
				limits.min = -z-angleLimit;
				limits.max = -z+angleLimit;
				hingeJoint.limits = limits;
			}

			// Comprueba si ha seleccionado alguna rueda, si no elimina el objeto
			else
			{
				Destroy(gameObject);
			}
			// This is set even when no wheel was found, so placement runs only on the first
			// release.
			mouseButtonUp = true;
		}

		// Se encarga del posicionamiento y escalado del sprite de la suspensión en tiempo real
		if(mouseButtonUp && selectedWheel)
		{
			Vector2 meanPosition = new Vector2((transform.position.x + selectedWheel.transform.position.x)/2, (transform.position.y + selectedWheel.transform.position.y)/2);
			child.position = meanPosition;
			float spriteSize = Vector2.Distance(transform.position, selectedWheel.transform.position);
			child.localScale = new Vector2(child.localScale.x , spriteSize);
		}
	}
}
