/*
 * Contract for anything that processes one incoming server message, passed untyped as object.
 */
namespace Assets.Scripts.net.responses
{
	public interface IResponse
	{
		void handler(object meg);
	}
}
