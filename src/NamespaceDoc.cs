/*
 * Declares an empty internal class in the error-handling namespace.
 */
using System.Windows.Forms;

namespace Ellalin.Metrology.ErrorHandling {
class NamespaceDoc {
}
}
