/*
 * Declares a callback type that takes the Activator it concerns.
 */
namespace Activators
{
	public delegate void ActivationCompleted(Activator activator);
}
