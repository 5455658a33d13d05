using System;
using System.Xml;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents cell background fill style.
    /// </summary>
    public abstract class CellFillStyle
    {
        /// <summary>
        /// Each fill style produces its own XML node for writing.
        /// </summary>
        internal abstract XmlNode ToXmlElement(WriteContext context);
    }

    /// <summary>
    /// Specifies gradient background filling properties for a cell.
    /// </summary>
    public partial class GradientFill  : CellFillStyle, IChangeNotifier
    {
        /// <summary>
        /// Every field is nullable, and null means the attribute is absent.
        /// </summary>
        Double? bottom_;
        Double? degree_;
        Double? left_;
        Double? right_;
        Double? top_;
        GradientType? type_;
        ChangeHandler handler_;

        /// <summary>
        /// Gets or sets the bottom value.
        /// </summary>
        /// <value>The bottom.</value>
        public Double? Bottom
        {
            get { return this.bottom_; }
            set
            {
                // Setters notify only on an actual change in value. The check is exact here, while
                // Equals compares with a tolerance.
                if (this.bottom_ == value)
                    return;
                this.bottom_ = value;
                if (handler_ != null)
                    handler_();
            }
        }
        /// <summary>
        /// Gets or sets the degree value.
        /// </summary>
        /// <value>The degree.</value>
        public Double? Degree
        {
            get { return this.degree_; }
            set
            {
                if (this.degree_ == value)
                    return;
                this.degree_ = value;
                if (handler_ != null)
                    handler_();
            }
        }
        /// <summary>
        /// Gets or sets the left value.
        /// </summary>
        /// <value>The left.</value>
        public Double? Left
        {
            get { return this.left_; }
            set
            {
                if (this.left_ == value)
                    return;
                this.left_ = value;
                if (handler_ != null)
                    handler_();
            }
        }
        /// <summary>
        /// Gets or sets the right value.
        /// </summary>
        /// <value>The right.</value>
        public Double? Right
        {
            get { return this.right_; }
            set
            {
                if (this.right_ == value)
                    return;
                this.right_ = value;
                if (handler_ != null)
                    handler_();
            }
        }
        /// <summary>
        /// Gets or sets the top value.
        /// </summary>
        /// <value>The top.</value>
        public Double? Top
        {
            get { return this.top_; }
            set
            {
                if (this.top_ == value)
                    return;
                this.top_ = value;
                if (handler_ != null)
                    handler_();
            }
        }
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public GradientType? Type
        {
            get { return this.type_; }
            set
            {
                if (this.type_ == value)
                    return;
                this.type_ = value;
                if (handler_ != null)
                    handler_();
            }
        }

        /// <summary>
        /// A single stop is held, and it sits outside change tracking: this setter raises no
        /// notification, and Equals ignores it.
        /// </summary>
        GradientStop gradient_stop_;
        /// <summary>
        /// Gets or sets the gradient stops for this gradient fill definition.
        /// </summary>
        internal GradientStop GradientStop
        {
            get { return this.gradient_stop_; }
            set { this.gradient_stop_ = value; }
        }

        #region Equality support 

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            var item = obj as GradientFill;
            if (item == null)
                return false;
            // The gradient type must match exactly, while the five numeric values below are
            // compared with a tolerance.
            if (!this.Type.Equals(item.Type))
                return false;
            if (!DoubleExtensions.NearlyEquals(this.Bottom, item.Bottom))
                return false;
            if (!DoubleExtensions.NearlyEquals(this.Degree, item.Degree))
                return false;
            if (!DoubleExtensions.NearlyEquals(this.Left, item.Left))
                return false;
            if (!DoubleExtensions.NearlyEquals(this.Right, item.Right))
                return false;
            if (!DoubleExtensions.NearlyEquals(this.Top, item.Top))
                return false;
            // Two fills that differ only in their gradient stop still compare equal.
            return true;
        } 
        #endregion Equality support

        #region IChangeNotifier Members

        void IChangeNotifier.RegisterChangeNotificationHandler(ChangeHandler handler)
        {
            // Only one handler is held, so registering again replaces the previous handler.
            this.handler_ = handler;
        }

        void IChangeNotifier.UnregisterChangeNotificationHandler()
        {
            
        }
        #endregion

        // The other spellings of attach and detach that callers use.
        void IChangeNotifier.a(ChangeHandler handler) { ((IChangeNotifier)this).RegisterChangeNotificationHandler(handler); }
        void IChangeNotifier.a() { ((IChangeNotifier)this).UnregisterChangeNotificationHandler(); }
        void IChangeNotifier.Attach(ChangeHandler handler) { ((IChangeNotifier)this).RegisterChangeNotificationHandler(handler); }
        void IChangeNotifier.Detach() { ((IChangeNotifier)this).UnregisterChangeNotificationHandler(); }
        void IChangeNotifier.Register(ChangeHandler handler) { ((IChangeNotifier)this).RegisterChangeNotificationHandler(handler); }
        void IChangeNotifier.UnRegister() { ((IChangeNotifier)this).UnregisterChangeNotificationHandler(); }
        void IChangeNotifier.SetChangeHandler(ChangeHandler handler) { ((IChangeNotifier)this).RegisterChangeNotificationHandler(handler); }
        void IChangeNotifier.Dispose() { ((IChangeNotifier)this).UnregisterChangeNotificationHandler(); }
        void IChangeNotifier.AddSpreadsheetChangedHandler(ChangeHandler handler) { ((IChangeNotifier)this).RegisterChangeNotificationHandler(handler); }
        void IChangeNotifier.RemoveSpreadsheetChangedHandler() { ((IChangeNotifier)this).UnregisterChangeNotificationHandler(); }

    }

    /// <summary>
    /// Specifies a color for a point along the bounding range in a gradient fill.
    /// </summary>
    public class GradientStop
    {
        /// <summary>
        /// Null means the position is not set; no range is enforced here.
        /// </summary>
        Double? position_;

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public Double? Position
        {
            get { return position_; }
            set { position_ = value; }
        }

        Color color_;

        /// <summary>
        /// Gets or sets the color of this gradient stop.
        /// </summary>
        public Color Color
        {
            get { return color_; }
            set { color_ = value; }
        }
        #region Equality support 

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            var item = obj as GradientStop;
            if (item == null)
                return false;
            // Positions are compared with a tolerance. Colors follow the same rules as in Font:
            // two nulls count as equal, otherwise Color.Equals decides.
            if (!DoubleExtensions.NearlyEquals(this.Position, item.Position))
                return false;
            if (this.Color != null)
            {
                if (!this.Color.Equals(item.Color))
                    return false;
            }
            else if (item.Color != null)
                return false;
            return true;
        }
        #endregion Equality support
    }
}
