/*
 * Keeps a fraction as a separate nullable numerator and denominator. No division happens here, so
 * a zero or missing denominator is stored without error.
 */
namespace Valrozo.Documents.Drawing {
    public class Ratio {
        private System.Nullable<int> denominator;
        private System.Nullable<int> numerator;
        public System.Nullable<int> Denominator {
            get {
                return this.denominator;
            }
            set {
                this.denominator = value;
            }
        }
        public System.Nullable<int> Numerator {
            get {
                return this.numerator;
            }
            set {
                this.numerator = value;
            }
        }
        public Ratio() {
        }
    }
}
