/*
 * Defines what every tool must provide: a public active flag plus activate and deactivate methods.
 */
using UnityEngine;

public abstract class ToolController : MonoBehaviour
{
	public bool isActive;
	public abstract void activate();
	public abstract void deactivate();
}
