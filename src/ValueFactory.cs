namespace Activation
{
	/// <summary>
	/// A function with no arguments that returns a value of type T.
	/// </summary>
	internal delegate T ValueFactory<T>();
}
