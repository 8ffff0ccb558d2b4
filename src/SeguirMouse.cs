/*
 * Tracks the point under the mouse on a collider named "Mouse", filtered by bitMask, and uses it
 * to place two things. Update eases this object toward the hit point plus dif and keeps exibir
 * floating 0.5 above the hit. Atualizar instead shows exibir at the hit minus dif, clamped to a
 * box. When Atualizar's ray misses that collider, it hides exibir and retries through
 * LoopContinuar after a frame yield until it hits.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SeguirMouse : MonoBehaviour
{
	public RaycastHit hit;

	public Vector3 dif;

	public Vector2 mouse;

	public LayerMask bitMask;

	public MeshRenderer exibir;

	public virtual void Update()
	{
		// Only a hit on the object named "Mouse" moves anything; other hits and misses leave both
		// positions as they were last frame, and the move is capped at 0.7 units per frame.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit, float.PositiveInfinity, bitMask) && hit.transform.gameObject.name == "Mouse")
		{
			transform.position = Vector3.MoveTowards(transform.position, hit.point + dif, 0.7f);
			exibir.gameObject.transform.position = hit.point + new Vector3(0f, 0.5f, 0f);
		}
	}

	public virtual void Atualizar()
	{
		exibir.gameObject.SetActive(false);
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit, float.PositiveInfinity, bitMask))
		{
			if (hit.transform.gameObject.name == "Mouse")
			{
				exibir.gameObject.SetActive(true);
				exibir.gameObject.transform.position = hit.point - dif;
				Vector3 posicao = exibir.gameObject.transform.position;
				posicao.y = exibir.gameObject.transform.position.y + 0.5f;
				exibir.gameObject.transform.position = posicao;
				// Clamps x to [-2.5, 2.5] and z to [-1.5, 1.5]; for example, a point at x 3.1 ends
				// at x 2.5.
				if (exibir.gameObject.transform.position.x < -2.5f)
				{
					posicao = exibir.gameObject.transform.position;
					posicao.x = -2.5f;
					exibir.gameObject.transform.position = posicao;
				}
				else if (exibir.gameObject.transform.position.x > 2.5f)
				{
					posicao = exibir.gameObject.transform.position;
					posicao.x = 2.5f;
					exibir.gameObject.transform.position = posicao;
				}
				if (exibir.gameObject.transform.position.z < -1.5f)
				{
					posicao = exibir.gameObject.transform.position;
					posicao.z = -1.5f;
					exibir.gameObject.transform.position = posicao;
				}
				else if (exibir.gameObject.transform.position.z > 1.5f)
				{
					posicao = exibir.gameObject.transform.position;
					posicao.z = 1.5f;
					exibir.gameObject.transform.position = posicao;
				}
			}
			else
			{
				StartCoroutine(LoopContinuar());
			}
		}
		else
		{
			StartCoroutine(LoopContinuar());
		}
	}

	public virtual IEnumerator LoopContinuar()
	{
		yield return typeof(WaitForEndOfFrame);
		Atualizar();
	}

	public virtual void Main()
	{
	}
}
