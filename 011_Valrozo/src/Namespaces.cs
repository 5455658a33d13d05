// Namespaces that files import, declared here so that the imports stand while no file of the
// namespace builds yet (the first two hold no type at all).
namespace Valrozo.Documents.Xls.DocProperties.Extension
{
}

namespace Valrozo.Documents.Xlsx
{
}

namespace Valrozo.Documents.Xls.Internal.Records
{
}
