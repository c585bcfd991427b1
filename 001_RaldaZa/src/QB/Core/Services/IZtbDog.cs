/*
 * Declares one initialization call that takes a flag and returns a bool.
 */
namespace QB.Core.Services {
	public interface IZtbDog
	{
		//是否为智安标书
		bool Initialize(bool BoolZbdog);
	}
}
