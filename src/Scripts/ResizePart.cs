using UnityEngine;
	
public class ResizePart : MonoBehaviour 
{
	public bool maintainCenter, boxResize, resizeX, resizeY, rotate;
	private Vector2 mousePositionIn;

	void Start()
	{
		// The mouse position when this component starts is the fixed start of the drag.
		mousePositionIn = MousePosition();
	}

	void Update()
	{
		// Comprueba si ha sido lanzado el evento de clic (si está pulsado
		if(Input.GetMouseButton(0))
		{
			
			Vector2 mousePositionOut = MousePosition();
			
			// Centra la parte del coche si se ha seleccionado el parametro correspondiente
			if(!maintainCenter)
			{
				// When maintainCenter is false, the part sits midway between the drag start and
				// the current point.
				Vector2 meanPosition = new Vector2( (mousePositionIn.x + mousePositionOut.x)/2,
                                                    (mousePositionIn.y + mousePositionOut.y)/2);
				transform.position = meanPosition;
			}
			
			// Posiciona el tamaño de la caja
			if(boxResize)
			{
				Vector2 scale = mousePositionOut - mousePositionIn;
				// Abs keeps the scale positive whichever way the drag goes; a drag of (-2,3) gives
				// (2,3).
				scale.x = Mathf.Abs(scale.x);
				scale.y = Mathf.Abs(scale.y);
				transform.localScale = scale;
			}

			// Posiciona la escala de la rueda/suspensión/motor a través de la distancia según los parámetros resizeX y resizeY
			if(resizeX)
			{
				// Scale is the drag length, so the direction of the drag does not matter.
				float scale = Vector2.Distance(mousePositionOut,mousePositionIn);
				transform.localScale = new Vector2(scale, transform.localScale.y);
			}
			if(resizeY)
			{
				float scale = Vector2.Distance(mousePositionOut,mousePositionIn);
				transform.localScale = new Vector2(transform.localScale.x, scale);
			}
			
			// Posiciona el ángulo de la rueda/suspensión/motor a través del ángulo de la linea
			if(rotate)
			{
				float angle = Vector2.Angle(mousePositionIn-mousePositionOut, Vector2.up);
				Quaternion rotation;
				// The angle is unsigned, so the drag's horizontal direction gives its sign.
				if(mousePositionOut.x > mousePositionIn.x)
				{
					rotation= Quaternion.Euler(0,0,angle);
				}
				else
				{
					rotation = Quaternion.Euler(0,0,-angle);
				}
				transform.localRotation = rotation;
				
			}
        }

		// Cuando se levanta el clic se desactiva el script
		if(Input.GetMouseButtonUp(0))
		{
			// Removing the component fixes the final size and rotation once the button is
			// released.
			Destroy(this);
		}
	}

	// Entrega la posición del mouse en las coordenadas del mundo
	public Vector3 MousePosition()
	{				
		// Callers keep only x and y of the result.
		return Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
}
