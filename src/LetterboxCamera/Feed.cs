/*
 * Two-value enumeration with the members Meat and Fruit.
 */
namespace LetterboxCamera
{
	public enum Feed
	{
		Meat,
		Fruit
	}
}
