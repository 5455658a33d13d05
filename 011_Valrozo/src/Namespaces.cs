// Namespaces that files import but that no file declares any type in.
namespace Valrozo.Documents.Xls.DocProperties.Extension
{
}

namespace Valrozo.Documents.Xlsx
{
}
