/*
 * Declares an empty class in TheGame with no fields or methods.
 */
using TheGame;

namespace TheGame {
	public class RawData_AvatarAnims3D {
	}
}
