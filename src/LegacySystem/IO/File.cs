/*
 * Declares an empty File class whose only member is a parameterless constructor that does nothing.
 */
namespace LegacySystem.IO {

  public class File {
    public File() {
    }
  }

}
