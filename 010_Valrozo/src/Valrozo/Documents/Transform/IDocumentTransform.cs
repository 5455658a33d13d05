/*
 * Defines a transform that writes its result into a destination stream.
 */
using System.IO;
namespace Valrozo.Documents.Transform {
  public interface IDocumentTransform {
    void Transform(Stream destinationStream);
  }
}
