/*
 * Base for objects that wrap a TelletraSystem: CreateDecorator sets the system, and subclasses
 * read it through System().
 */
namespace Tortatia.MoSystems.Telletra
{
public class TelletraDecorator
{
	protected TelletraSystem anObject;

	public static TelletraDecorator CreateDecorator(TelletraDecorator Decorator, TelletraSystem anObject)
	{
		Decorator.anObject = anObject;
		return Decorator;
	}

	protected TelletraSystem System()
	{
		return anObject;
	}
}
}
