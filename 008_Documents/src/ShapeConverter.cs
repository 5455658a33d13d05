using System;
using System.Globalization;
using Valrozo.Documents.Spreadsheets;

using AnchorLockInfo = StyleSource;
using BorderBottomInfo = TextStyleValues;
using BorderLeftInfo = BoxStyleValues;
using BorderRightInfo = FrameStyleValues;
using BorderTopInfo = FontStyleValues;
using WrapInfo = FullStyleValues;

/// <summary>
/// Holds no fields, and every method is static. Results depend only on the arguments, and each
/// method writes only into the target it is given. Most methods come in mirror pairs: a Write that
/// fills an XML model from an in-memory object, and a Read that rebuilds the object from the model.
/// A change to one side of a pair needs the same change on the other side, or values will no longer
/// survive a round trip.
/// </summary>
internal class ShapeConverter {
  /// <summary>
  /// Works in two phases. First, each scalar property that is present becomes an attribute through
  /// its setter on target. Then each nested sub-object that is not null becomes a child node.
  /// Absent values are skipped rather than written as defaults, so a property left null on the
  /// shape produces no attribute and no child. Children are passed to target.a in the fixed order
  /// of the checks below.
  /// </summary>
  public static void WriteShapeProperties(Shape2 shape, ExtendedTarget target) {
    // Reference-typed properties are tested against null and value-typed ones with HasValue;
    // either way an absent value is skipped entirely, never written as an empty string or a zero.
    // Every string on this path goes through StringValue.a before it reaches the setter.
    if (shape.@as() != null) {
      target.f(StringValue.a(shape.@as()));
    }
    if (shape.bp().HasValue) {
      target.h(BoolConverter2.a(shape.bp().Value));
    }
    if (shape.ba().HasValue) {
      target.i(BoolConverter2.a(shape.ba().Value));
    }
    if (shape.bo() != null) {
      target.s(StringValue.a(shape.bo()));
    }
    if (shape.ah().HasValue) {
      // target.a is overloaded. In this method it receives enum, boolean, float, long, int, base64
      // and string converter results, as well as node arrays. C# picks the overload from the
      // compile-time type of the argument, so swapping the converter on a line can send the value
      // to a different setter without any compile error.
      target.a(EnumConverter<ColorMode>.b((ColorMode)shape.ah().Value));
    }
    if (shape.a5() != null) {
      target.o(StringValue.a(shape.a5()));
    }
    if (shape.bd() != null) {
      target.b(StringValue.a(shape.bd()));
    }
    if (shape.bb() != null) {
      target.j(StringValue.a(shape.bb()));
    }
    if (shape.al() != null) {
      target.g(StringValue.a(shape.al()));
    }
    if (shape.aw().HasValue) {
      target.r(BoolConverter2.a(shape.aw().Value));
    }
    if (shape.bh().HasValue) {
      target.e(BoolConverter2.a(shape.bh().Value));
    }
    if (shape.az() != null) {
      // Several setters, target.e and target.f among them, are called here with a string converter
      // result and elsewhere with a boolean one. As with target.a, the argument type alone decides
      // which overload receives the value.
      target.e(StringValue.a(shape.az()));
    }
    if (shape.am().HasValue) {
      target.g(BoolConverter2.a(shape.am().Value));
    }
    if (shape.ap().HasValue) {
      target.f(BoolConverter2.a(shape.ap().Value));
    }
    if (shape.bn().HasValue) {
      target.a(EnumConverter<ConnectorStyle2>.b((ConnectorStyle2)shape.bn().Value));
    }
    if (shape.bc() != null) {
      target.c(StringValue.a(shape.bc()));
    }
    if (shape.au() != null) {
      target.t(StringValue.a(shape.au()));
    }
    if (shape.a4().HasValue) {
      // LongConverter handles four properties in this method, three here and one near the end of
      // the scalar list. Each value stays a 64-bit long right up to the converter.
      target.d(LongConverter.a(shape.a4().Value));
    }
    if (shape.av().HasValue) {
      target.b(LongConverter.a(shape.av().Value));
    }
    if (shape.a1().HasValue) {
      target.c(LongConverter.a(shape.a1().Value));
    }
    if (shape.bm().HasValue) {
      target.a(BoolConverter2.a(shape.bm().Value));
    }
    if (shape.bg() != null) {
      target.v(StringValue.a(shape.bg()));
    }
    if (shape.z() != null) {
      // This is the only property in the method that goes through Base64Value instead of
      // StringValue, so it is written in that converter's form rather than as plain text.
      target.a(Base64Value.a(shape.z()));
    }
    if (shape.ab() != null) {
      target.q(StringValue.a(shape.ab()));
    }
    if (shape.ai() != null) {
      target.r(StringValue.a(shape.ai()));
    }
    if (shape.a8().HasValue) {
      target.b(BoolConverter2.a(shape.a8().Value));
    }
    if (shape.af().HasValue) {
      target.k(BoolConverter2.a(shape.af().Value));
    }
    if (shape.at().HasValue) {
      target.n(BoolConverter2.a(shape.at().Value));
    }
    if (shape.bj().HasValue) {
      target.a(EnumConverter<HorizontalAlign>.b((HorizontalAlign)shape.bj().Value));
    }
    if (shape.a0().HasValue) {
      target.c(BoolConverter2.a(shape.a0().Value));
    }
    if (shape.a3().HasValue) {
      // The one float property goes through FloatConverter. No culture is named for it in this
      // file, so its text format is whatever that converter produces.
      target.a(FloatConverter.a(shape.a3().Value));
    }
    if (shape.ar().HasValue) {
      target.d(BoolConverter2.a(shape.ar().Value));
    }
    if (shape.ac() != null) {
      target.u(StringValue.a(shape.ac()));
    }
    if (shape.a7() != null) {
      target.m(StringValue.a(shape.a7()));
    }
    if (shape.bs().HasValue) {
      target.a(EnumConverter<SizingMode>.b((SizingMode)shape.bs().Value));
    }
    if (shape.aq().HasValue) {
      target.q(BoolConverter2.a(shape.aq().Value));
    }
    if (shape.ad().HasValue) {
      target.c(EnumConverter<ColorMode>.b((ColorMode)shape.ad().Value));
    }
    if (shape.ak().HasValue) {
      // BoolConverter is used here, while every other boolean in this method goes through
      // BoolConverter2. This one attribute therefore follows that converter's rules and resolves
      // to the overload of target.a that accepts its result.
      target.a(BoolConverter.a(shape.ak().Value));
    }
    if (shape.an().HasValue) {
      target.m(BoolConverter2.a(shape.an().Value));
    }
    if (shape.ay().HasValue) {
      target.s(BoolConverter2.a(shape.ay().Value));
    }
    if (shape.aj().HasValue) {
      // The only int-valued attribute in the method; IntConverter produces the form that target.a
      // expects for it.
      target.a(IntConverter.a(shape.aj().Value));
    }
    if (shape.a2() != null) {
      target.l(StringValue.a(shape.a2()));
    }
    if (shape.bf().HasValue) {
      target.o(BoolConverter2.a(shape.bf().Value));
    }
    if (shape.ax().HasValue) {
      target.p(BoolConverter2.a(shape.ax().Value));
    }
    if (shape.bi().HasValue) {
      target.b(EnumConverter<ColorMode>.b((ColorMode)shape.bi().Value));
    }
    if (shape.a6().HasValue) {
      target.a(LongConverter.a(shape.a6().Value));
    }
    if (shape.bl() != null) {
      target.n(StringValue.a(shape.bl()));
    }
    if (shape.ao().HasValue) {
      target.j(BoolConverter2.a(shape.ao().Value));
    }
    if (shape.ae() != null) {
      target.d(StringValue.a(shape.ae()));
    }
    if (shape.bq() != null) {
      // What is converted is the result of calling f() on the object, not the object itself, so
      // the attribute holds that string.
      target.p(StringValue.a(shape.bq().f()));
    }
    if (shape.br() != null) {
      target.h(StringValue.a(shape.br()));
    }
    if (shape.be() != null) {
      target.a(StringValue.a(shape.be()));
    }
    if (shape.aa() != null) {
      target.i(StringValue.a(shape.aa()));
    }
    if (shape.a9().HasValue) {
      target.t(BoolConverter2.a(shape.a9().Value));
    }
    if (shape.ag().HasValue) {
      target.l(BoolConverter2.a(shape.ag().Value));
    }
    if (shape.bk() != null) {
      target.k(StringValue.a(shape.bk()));
    }
    if (shape.r() != null) {
      // Each nested object from here on becomes a child node. The node is created empty, passed to
      // target.a inside a one-element array, and only then filled by the helper for its type. A
      // null sub-object adds no child, so none of these helpers is ever called with a null source
      // from this method.
      InkModel ink = new InkModel();
      target.a(new XmlNode[] { ink });
      // The write helper for each child has a counterpart used by ReadShapeProperties for the same
      // element; here that is ReadBoolValueFromWriter for the node read back as "ink". Both sides
      // must change together for the child's contents to read back.
      BorderCopier.CopyBoolValueToWriter(shape.r(), ink);
    }
    if (shape.i() != null) {
      ExtrusionModel extrusion = new ExtrusionModel();
      target.a(new XmlNode[] { extrusion });
      BorderCopier.CopyExtrusionToWriter(shape.i(), extrusion);
    }
    if (shape.j() != null) {
      CalloutModel callout = new CalloutModel();
      target.a(new XmlNode[] { callout });
      BorderCopier.CopyCalloutToWriter(shape.j(), callout);
    }
    if (shape.w() != null) {
      CellTarget2 textPath = new CellTarget2();
      target.a(new XmlNode[] { textPath });
      // ReadShapeProperties casts a "textpath" node to CellTarget2 and reads it with
      // CopyCellPropertiesBack, so the model type created here has to stay CellTarget2.
      PropertyCopier.CopyCellProperties(shape.w(), textPath);
    }
    if (shape.v() != null) {
      SignatureLineModel signatureLine = new SignatureLineModel();
      target.a(new XmlNode[] { signatureLine });
      BorderCopier.CopyPictureToWriter(shape.v(), signatureLine);
    }
    if (shape.b() != null) {
      BorderRightModel borderRight = new BorderRightModel();
      target.a(new XmlNode[] { borderRight });
      // ShapeNodeWriterThree.a is overloaded on the node type. In this method it fills six
      // children: border-right, anchor-lock, border-left, wrap, border-top and border-bottom. The
      // read side calls the same name with the arguments reversed, node first.
      ShapeNodeWriterThree.a(shape.b(), borderRight);
    }
    if (shape.q() != null) {
      ClientDataWriterTarget clientData = new ClientDataWriterTarget();
      target.a(new XmlNode[] { clientData });
      // Client data is written by WriteClientData in this class rather than by an outside helper.
      // Every element it can contain is therefore listed in that method.
      WriteClientData(shape.q(), clientData);
    }
    if (shape.g() != null) {
      Document textData = new Document();
      target.a(new XmlNode[] { textData });
      // MessageMapper.ExportText fills the Document node. On the read side, a child named
      // "textdata" is cast to Document and read by ImportText.
      MessageMapper.ExportText(shape.g(), textData);
    }
    if (shape.p() != null) {
      IsCommentModel isComment = new IsCommentModel();
      target.a(new XmlNode[] { isComment });
      // MessageMapper.Bind is used in both directions. The argument order, object first here and
      // model first in ReadShapeProperties, selects which overload runs.
      MessageMapper.Bind(shape.p(), isComment);
    }
    if (shape.y() != null) {
      FormulasModel formulas = new FormulasModel();
      target.a(new XmlNode[] { formulas });
      PropertyCopier.CopyItemsToCollector(shape.y(), formulas);
    }
    if (shape.u() != null) {
      HandlesModel handles = new HandlesModel();
      target.a(new XmlNode[] { handles });
      PropertyCopier.ExportEntries(shape.u(), handles);
    }
    if (shape.c() != null) {
      CellTarget fill = new CellTarget();
      target.a(new XmlNode[] { fill });
      // PropertyCopier fills nine of the children in this method: textpath, formulas, handles,
      // fill, stroke, shadow, textbox, image data and path. Each uses its own PropertyCopier
      // method matched to that child's model type.
      PropertyCopier.CopyCellFormatting(shape.c(), fill);
    }
    if (shape.f() != null) {
      DetailSink stroke = new DetailSink();
      target.a(new XmlNode[] { stroke });
      PropertyCopier.WriteDetails(shape.f(), stroke);
    }
    if (shape.x() != null) {
      SettingsTarget shadow = new SettingsTarget();
      target.a(new XmlNode[] { shadow });
      PropertyCopier.CopySettingsForward(shape.x(), shadow);
    }
    if (shape.n() != null) {
      BorderTarget2 textbox = new BorderTarget2();
      target.a(new XmlNode[] { textbox });
      PropertyCopier.CopyBorderToTarget(shape.n(), textbox);
    }
    if (shape.l() != null) {
      AnchorLockModel anchorLock = new AnchorLockModel();
      target.a(new XmlNode[] { anchorLock });
      ShapeNodeWriterThree.a(shape.l(), anchorLock);
    }
    if (shape.k() != null) {
      BorderTarget imageData = new BorderTarget();
      target.a(new XmlNode[] { imageData });
      PropertyCopier.CopyBorderProperties(shape.k(), imageData);
    }
    if (shape.s() != null) {
      SkewModel skew = new SkewModel();
      target.a(new XmlNode[] { skew });
      BorderCopier.CopySkewToWriter(shape.s(), skew);
    }
    if (shape.e() != null) {
      LockModel lockNode = new LockModel();
      target.a(new XmlNode[] { lockNode });
      BorderCopier.CopyLockFlagsToWriter(shape.e(), lockNode);
    }
    if (shape.o() != null) {
      ClipPathModel clipPath = new ClipPathModel();
      target.a(new XmlNode[] { clipPath });
      BorderCopier.CopyTextToWriter(shape.o(), clipPath);
    }
    if (shape.a() != null) {
      BorderLeftModel borderLeft = new BorderLeftModel();
      target.a(new XmlNode[] { borderLeft });
      ShapeNodeWriterThree.a(shape.a(), borderLeft);
    }
    if (shape.m() != null) {
      WrapModel wrap = new WrapModel();
      target.a(new XmlNode[] { wrap });
      ShapeNodeWriterThree.a(shape.m(), wrap);
    }
    if (shape.t() != null) {
      OptionsReader path = new OptionsReader();
      target.a(new XmlNode[] { path });
      PropertyCopier.WriteOptions(shape.t(), path);
    }
    if (shape.h() != null) {
      BorderTopModel borderTop = new BorderTopModel();
      target.a(new XmlNode[] { borderTop });
      ShapeNodeWriterThree.a(shape.h(), borderTop);
    }
    if (shape.d() != null) {
      BorderBottomModel borderBottom = new BorderBottomModel();
      target.a(new XmlNode[] { borderBottom });
      ShapeNodeWriterThree.a(shape.d(), borderBottom);
    }
  }

  /// <summary>
  /// Reverses WriteShapeProperties by updating the shape in place. First it copies each set
  /// attribute of source through a shape setter, then it rebuilds nested objects from the child
  /// nodes. An attribute counts as set only when its accessor returns a non-null holder whose
  /// HasValueCore is true. A missing attribute leaves the shape's current value untouched rather
  /// than clearing it, and the shape is not reset before reading.
  /// </summary>
  public static void ReadShapeProperties(ExtendedTarget source, Shape2 shape) {
    if (source.a6() != null && source.a6().HasValueCore()) {
      // The explicit new bool?, long?, int? and float? wrappers below give each argument a
      // nullable compile-time type. That type is what picks the overload among the shape's many
      // same-named setters; shape.a alone receives at least ten different argument types in this
      // method.
      shape.h(source.a6().a());
    }
    if (source.a2() != null && source.a2().HasValueCore()) {
      shape.i(new bool?(source.a2().b()));
    }
    if (source.x() != null && source.x().HasValueCore()) {
      shape.j(new bool?(source.x().b()));
    }
    if (source.r() != null && source.r().HasValueCore()) {
      shape.s(source.r().a());
    }
    if (source.n() != null && source.n().HasValueCore()) {
      // The raw value is cast to Step before wrapping. A C# enum cast never checks that the value
      // names a defined member, so any number that reaches here is stored as a Step.
      shape.a(new Step?((Step)source.n().a()));
    }
    if (source.a7() != null && source.a7().HasValueCore()) {
      shape.p(source.a7().a());
    }
    if (source.bb() != null && source.bb().HasValueCore()) {
      shape.d(source.bb().a());
    }
    if (source.a3() != null && source.a3().HasValueCore()) {
      shape.j(source.a3().a());
    }
    if (source.ay() != null && source.ay().HasValueCore()) {
      shape.f(source.ay().a());
    }
    if (source.v() != null && source.v().HasValueCore()) {
      shape.r(new bool?(source.v().b()));
    }
    if (source.@as() != null && source.@as().HasValueCore()) {
      shape.f(new bool?(source.@as().b()));
    }
    if (source.ak() != null && source.ak().HasValueCore()) {
      shape.v(source.ak().a());
    }
    if (source.am() != null && source.am().HasValueCore()) {
      shape.h(new bool?(source.am().b()));
    }
    if (source.ac() != null && source.ac().HasValueCore()) {
      shape.g(new bool?(source.ac().b()));
    }
    if (source.aj() != null && source.aj().HasValueCore()) {
      shape.a(new FourStepKind?((FourStepKind)source.aj().a()));
    }
    if (source.ax() != null && source.ax().HasValueCore()) {
      shape.e(source.ax().a());
    }
    if (source.s() != null && source.s().HasValueCore()) {
      shape.t(source.s().a());
    }
    if (source.ag() != null && source.ag().HasValueCore()) {
      shape.d(new long?(source.ag().a()));
    }
    if (source.ab() != null && source.ab().HasValueCore()) {
      shape.b(new long?(source.ab().a()));
    }
    if (source.a8() != null && source.a8().HasValueCore()) {
      shape.c(new long?(source.a8().a()));
    }
    if (source.u() != null && source.u().HasValueCore()) {
      shape.a(new bool?(source.u().b()));
    }
    if (source.a9() != null && source.a9().HasValueCore()) {
      shape.m(source.a9().a());
    }
    if (source.an() != null && source.an().HasValueCore()) {
      shape.c(source.an().a());
    }
    if (source.ai() != null && source.ai().HasValueCore()) {
      shape.b(source.ai().a());
    }
    if (source.j() != null && source.j().HasValueCore()) {
      shape.r(source.j().a());
    }
    if (source.at() != null && source.at().HasValueCore()) {
      shape.d(new bool?(source.at().b()));
    }
    if (source.o() != null && source.o().HasValueCore()) {
      shape.l(new bool?(source.o().b()));
    }
    if (source.az() != null && source.az().HasValueCore()) {
      shape.n(new bool?(source.az().b()));
    }
    if (source.aq() != null && source.aq().HasValueCore()) {
      shape.a(new Mode3d?((Mode3d)source.aq().a()));
    }
    if (source.au() != null && source.au().HasValueCore()) {
      shape.c(new bool?(source.au().b()));
    }
    if (source.z() != null && source.z().HasValueCore()) {
      shape.a(new float?(source.z().a()));
    }
    if (source.ap() != null && source.ap().HasValueCore()) {
      shape.e(new bool?(source.ap().b()));
    }
    if (source.q() != null && source.q().HasValueCore()) {
      shape.u(source.q().a());
    }
    if (source.y() != null && source.y().HasValueCore()) {
      shape.n(source.y().a());
    }
    if (source.b() != null && source.b().HasValueCore()) {
      shape.a(new ToggleState3?((ToggleState3)source.b().a()));
    }
    if (source.aw() != null && source.aw().HasValueCore()) {
      shape.q(new bool?(source.aw().b()));
    }
    if (source.af() != null && source.af().HasValueCore()) {
      shape.c(new Step?((Step)source.af().a()));
    }
    if (source.a() != null && source.a().HasValueCore()) {
      shape.s(new bool?(source.a().b()));
    }
    if (source.ar() != null && source.ar().HasValueCore()) {
      shape.m(new bool?(source.ar().b()));
    }
    if (source.a4() != null && source.a4().HasValueCore()) {
      shape.t(new bool?(source.a4().b()));
    }
    if (source.a1() != null && source.a1().HasValueCore()) {
      shape.a(new int?(source.a1().a()));
    }
    if (source.ad() != null && source.ad().HasValueCore()) {
      shape.l(source.ad().a());
    }
    if (source.av() != null && source.av().HasValueCore()) {
      shape.o(new bool?(source.av().b()));
    }
    if (source.c() != null && source.c().HasValueCore()) {
      shape.p(new bool?(source.c().b()));
    }
    if (source.g() != null && source.g().HasValueCore()) {
      shape.b(new Step?((Step)source.g().a()));
    }
    if (source.a5() != null && source.a5().HasValueCore()) {
      shape.a(new long?(source.a5().a()));
    }
    if (source.w() != null && source.w().HasValueCore()) {
      shape.o(source.w().a());
    }
    if (source.t() != null && source.t().HasValueCore()) {
      shape.k(new bool?(source.t().b()));
    }
    if (source.p() != null && source.p().HasValueCore()) {
      shape.g(source.p().a());
    }
    if (source.ao() != null && source.ao().HasValueCore()) {
      // This attribute is passed to the shape inside a new SimpleValueWrapper built around the
      // read value, rather than as a bare value like the others.
      shape.a(new SimpleValueWrapper(source.ao().a()));
    }
    if (source.ba() != null && source.ba().HasValueCore()) {
      shape.i(source.ba().a());
    }
    if (source.al() != null && source.al().HasValueCore()) {
      shape.q(source.al().a());
    }
    if (source.ah() != null && source.ah().HasValueCore()) {
      shape.a(source.ah().a());
    }
    if (source.aa() != null && source.aa().HasValueCore()) {
      shape.u(new bool?(source.aa().b()));
    }
    if (source.ae() != null && source.ae().HasValueCore()) {
      shape.b(new bool?(source.ae().b()));
    }
    if (source.a0() != null && source.a0().HasValueCore()) {
      shape.k(source.a0().a());
    }
    // Child nodes are dispatched on their exact, case-sensitive name, and names not listed are
    // skipped without error. Each match first hands the shape a newly created holder, then reads
    // the node into the object returned by the matching shape getter. A node whose name matches
    // but whose runtime type differs from the cast throws InvalidCastException.
    foreach (XmlNode node in source.ChildNodeArray()) {
      switch (node.Name()) {
        case "ink":
          // A holder is created for each matching child. If a second "ink" node appears, shape.a
          // is called again with another new object before that node is read.
          shape.a(new FilterState());
          BorderCopier.ReadBoolValueFromWriter((InkModel)node, shape.r());
          break;
        case "extrusion":
          shape.a(new DocumentSettings());
          BorderCopier.ReadExtrusionFromWriter((ExtrusionModel)node, shape.i());
          break;
        case "callout":
          shape.a(new ProfileOptions());
          BorderCopier.ReadCalloutFromWriter((CalloutModel)node, shape.j());
          break;
        case "textpath":
          shape.a(new CellSet());
          PropertyCopier.CopyCellPropertiesBack((CellTarget2)node, shape.w());
          break;
        case "signatureline":
          shape.a(new DisplayOptions());
          BorderCopier.ReadPictureFromWriter((SignatureLineModel)node, shape.v());
          break;
        case "borderright":
          shape.a(new BorderRightInfo());
          ShapeNodeWriterThree.a((BorderRightModel)node, shape.b());
          break;
        // This is the only child name in this switch that starts with a capital letter. Because
        // the match is exact, a child named "clientdata" would be skipped.
        case "ClientData":
          shape.a(new SpreadsheetCellStyle());
          ReadClientData((ClientDataWriterTarget)node, shape.q());
          break;
        case "textdata":
          shape.a(new TextHolder());
          MessageMapper.ImportText((Document)node, shape.g());
          break;
        case "iscomment":
          shape.a(new RequestContext());
          MessageMapper.Bind((IsCommentModel)node, shape.p());
          break;
        case "formulas":
          shape.a(new TagList());
          PropertyCopier.ReadItemsFromCollector((FormulasModel)node, shape.y());
          break;
        case "handles":
          shape.a(new RowList());
          PropertyCopier.ImportEntries((HandlesModel)node, shape.u());
          break;
        case "fill":
          shape.a(new ContactRecord());
          PropertyCopier.ReadCellFormatting((CellTarget)node, shape.c());
          break;
        case "stroke":
          shape.a(new DetailSource());
          PropertyCopier.CopyAllProperties((DetailSink)node, shape.f());
          break;
        case "shadow":
          shape.a(new Discount());
          PropertyCopier.CopySettingsBack((SettingsTarget)node, shape.x());
          break;
        case "textbox":
          shape.a(new Billing());
          PropertyCopier.CopyBorderFromSource((BorderTarget2)node, shape.n());
          break;
        case "anchorlock":
          // AnchorLockInfo, BorderRightInfo, BorderLeftInfo, WrapInfo, BorderTopInfo and
          // BorderBottomInfo are the using aliases at the top of the file. The objects created are
          // instances of the aliased types.
          shape.a(new AnchorLockInfo());
          ShapeNodeWriterThree.a((AnchorLockModel)node, shape.l());
          break;
        case "imagedata":
          shape.a(new SessionOptions());
          PropertyCopier.ReadBorderProperties((BorderTarget)node, shape.k());
          break;
        case "skew":
          shape.a(new ConnectionInfo());
          BorderCopier.ReadSkewFromWriter((SkewModel)node, shape.s());
          break;
        case "lock":
          shape.a(new FlagSet());
          BorderCopier.ReadLockFlagsFromWriter((LockModel)node, shape.e());
          break;
        case "clippath":
          shape.a(new NameHolder());
          BorderCopier.ReadTextFromWriter((ClipPathModel)node, shape.o());
          break;
        case "borderleft":
          shape.a(new BorderLeftInfo());
          ShapeNodeWriterThree.a((BorderLeftModel)node, shape.a());
          break;
        case "wrap":
          shape.a(new WrapInfo());
          ShapeNodeWriterThree.a((WrapModel)node, shape.m());
          break;
        case "path":
          shape.a(new ItemRecord2());
          PropertyCopier.ReadOptions((OptionsReader)node, shape.t());
          break;
        case "bordertop":
          shape.a(new BorderTopInfo());
          ShapeNodeWriterThree.a((BorderTopModel)node, shape.h());
          break;
        case "borderbottom":
          shape.a(new BorderBottomInfo());
          ShapeNodeWriterThree.a((BorderBottomModel)node, shape.d());
          break;
      }
    }
  }

  /// <summary>
  /// Writes a ServiceContext into a ControlWriter using the same scheme as WriteShapeProperties:
  /// the same converters, the same rule of skipping absent values, and overloads chosen by argument
  /// type. It has a smaller attribute set and at most two child nodes. Setter letters on
  /// ControlWriter do not match those on ExtendedTarget for the same source property; for example
  /// the first string goes to target.e here but to target.f for a shape. Blocks therefore cannot be
  /// copied between the two methods without checking each setter.
  /// </summary>
  public static void WriteControlProperties(ServiceContext source, ControlWriter target) {
    if (source.@as() != null) {
      target.e(StringValue.a(source.@as()));
    }
    if (source.bp().HasValue) {
      target.h(BoolConverter2.a(source.bp().Value));
    }
    if (source.ba().HasValue) {
      target.i(BoolConverter2.a(source.ba().Value));
    }
    if (source.bo() != null) {
      target.r(StringValue.a(source.bo()));
    }
    if (source.ah().HasValue) {
      target.a(EnumConverter<ColorMode>.b((ColorMode)source.ah().Value));
    }
    if (source.a5() != null) {
      target.n(StringValue.a(source.a5()));
    }
    if (source.bd() != null) {
      target.b(StringValue.a(source.bd()));
    }
    if (source.bb() != null) {
      target.i(StringValue.a(source.bb()));
    }
    if (source.al() != null) {
      target.f(StringValue.a(source.al()));
    }
    if (source.aw().HasValue) {
      target.r(BoolConverter2.a(source.aw().Value));
    }
    if (source.bh().HasValue) {
      target.e(BoolConverter2.a(source.bh().Value));
    }
    if (source.az() != null) {
      target.p(StringValue.a(source.az()));
    }
    if (source.am().HasValue) {
      target.g(BoolConverter2.a(source.am().Value));
    }
    if (source.ap().HasValue) {
      target.f(BoolConverter2.a(source.ap().Value));
    }
    if (source.bn().HasValue) {
      target.a(EnumConverter<ConnectorStyle2>.b((ConnectorStyle2)source.bn().Value));
    }
    if (source.bc() != null) {
      target.c(StringValue.a(source.bc()));
    }
    if (source.au() != null) {
      target.s(StringValue.a(source.au()));
    }
    if (source.a4().HasValue) {
      target.d(LongConverter.a(source.a4().Value));
    }
    if (source.av().HasValue) {
      target.b(LongConverter.a(source.av().Value));
    }
    if (source.a1().HasValue) {
      target.c(LongConverter.a(source.a1().Value));
    }
    if (source.bm().HasValue) {
      target.a(BoolConverter2.a(source.bm().Value));
    }
    if (source.bg() != null) {
      target.u(StringValue.a(source.bg()));
    }
    if (source.ai() != null) {
      target.q(StringValue.a(source.ai()));
    }
    if (source.a8().HasValue) {
      target.b(BoolConverter2.a(source.a8().Value));
    }
    if (source.af().HasValue) {
      target.k(BoolConverter2.a(source.af().Value));
    }
    if (source.at().HasValue) {
      target.n(BoolConverter2.a(source.at().Value));
    }
    if (source.bj().HasValue) {
      target.a(EnumConverter<HorizontalAlign>.b((HorizontalAlign)source.bj().Value));
    }
    if (source.a0().HasValue) {
      target.c(BoolConverter2.a(source.a0().Value));
    }
    if (source.a3().HasValue) {
      target.a(FloatConverter.a(source.a3().Value));
    }
    if (source.ar().HasValue) {
      target.d(BoolConverter2.a(source.ar().Value));
    }
    if (source.ac() != null) {
      target.t(StringValue.a(source.ac()));
    }
    if (source.a7() != null) {
      target.l(StringValue.a(source.a7()));
    }
    if (source.bs().HasValue) {
      target.a(EnumConverter<SizingMode>.b((SizingMode)source.bs().Value));
    }
    if (source.aq().HasValue) {
      target.q(BoolConverter2.a(source.aq().Value));
    }
    if (source.t() != null) {
      // This string goes to target.a. The string overload is chosen because StringValue.a is the
      // argument, as for the similar call in WriteShapeProperties.
      target.a(StringValue.a(source.t()));
    }
    if (source.ad().HasValue) {
      target.c(EnumConverter<ColorMode>.b((ColorMode)source.ad().Value));
    }
    if (source.ak().HasValue) {
      target.a(BoolConverter.a(source.ak().Value));
    }
    if (source.an().HasValue) {
      target.m(BoolConverter2.a(source.an().Value));
    }
    if (source.ay().HasValue) {
      target.s(BoolConverter2.a(source.ay().Value));
    }
    if (source.aj().HasValue) {
      target.a(IntConverter.a(source.aj().Value));
    }
    if (source.a2() != null) {
      target.k(StringValue.a(source.a2()));
    }
    if (source.bf().HasValue) {
      target.o(BoolConverter2.a(source.bf().Value));
    }
    if (source.ax().HasValue) {
      target.p(BoolConverter2.a(source.ax().Value));
    }
    if (source.bi().HasValue) {
      target.b(EnumConverter<ColorMode>.b((ColorMode)source.bi().Value));
    }
    if (source.a6().HasValue) {
      target.a(LongConverter.a(source.a6().Value));
    }
    if (source.bl() != null) {
      target.m(StringValue.a(source.bl()));
    }
    if (source.ao().HasValue) {
      target.j(BoolConverter2.a(source.ao().Value));
    }
    if (source.ae() != null) {
      target.d(StringValue.a(source.ae()));
    }
    if (source.bq() != null) {
      target.o(StringValue.a(source.bq().f()));
    }
    if (source.br() != null) {
      target.g(StringValue.a(source.br()));
    }
    if (source.be() != null) {
      target.h(StringValue.a(source.be()));
    }
    if (source.a9().HasValue) {
      target.t(BoolConverter2.a(source.a9().Value));
    }
    if (source.ag().HasValue) {
      target.l(BoolConverter2.a(source.ag().Value));
    }
    if (source.bk() != null) {
      target.j(StringValue.a(source.bk()));
    }
    if (source.GetResolver() != null) {
      // GetResolver's object is written as a DetailSink child through PropertyCopier.WriteDetails,
      // the helper WriteShapeProperties uses for its stroke child. GetValidator's object goes to
      // an OptionsReader child through WriteOptions. Each child is attached before it is filled.
      DetailSink stroke = new DetailSink();
      target.a(new XmlNode[] { stroke });
      PropertyCopier.WriteDetails(source.GetResolver(), stroke);
    }
    if (source.GetValidator() != null) {
      OptionsReader path = new OptionsReader();
      target.a(new XmlNode[] { path });
      PropertyCopier.WriteOptions(source.GetValidator(), path);
    }
  }

  /// <summary>
  /// Mirror of WriteControlProperties. Set attributes on source are copied onto target in place,
  /// and target properties whose attribute is absent are left as they were. Afterwards, only
  /// children named exactly "stroke" or "path" are read; every other child name is ignored.
  /// </summary>
  public static void ReadControlProperties(ControlWriter source, ServiceContext target) {
    if (source.a4() != null && source.a4().HasValueCore()) {
      target.h(source.a4().a());
    }
    if (source.a0() != null && source.a0().HasValueCore()) {
      target.i(new bool?(source.a0().b()));
    }
    if (source.x() != null && source.x().HasValueCore()) {
      target.j(new bool?(source.x().b()));
    }
    if (source.r() != null && source.r().HasValueCore()) {
      target.s(source.r().a());
    }
    if (source.j() != null && source.j().HasValueCore()) {
      target.a(new Step?((Step)source.j().a()));
    }
    if (source.a5() != null && source.a5().HasValueCore()) {
      target.p(source.a5().a());
    }
    if (source.a9() != null && source.a9().HasValueCore()) {
      target.d(source.a9().a());
    }
    if (source.a1() != null && source.a1().HasValueCore()) {
      target.j(source.a1().a());
    }
    if (source.aw() != null && source.aw().HasValueCore()) {
      target.f(source.aw().a());
    }
    if (source.v() != null && source.v().HasValueCore()) {
      target.r(new bool?(source.v().b()));
    }
    if (source.aq() != null && source.aq().HasValueCore()) {
      target.f(new bool?(source.aq().b()));
    }
    if (source.ai() != null && source.ai().HasValueCore()) {
      target.v(source.ai().a());
    }
    if (source.ak() != null && source.ak().HasValueCore()) {
      target.h(new bool?(source.ak().b()));
    }
    if (source.ac() != null && source.ac().HasValueCore()) {
      target.g(new bool?(source.ac().b()));
    }
    if (source.ah() != null && source.ah().HasValueCore()) {
      target.a(new FourStepKind?((FourStepKind)source.ah().a()));
    }
    if (source.av() != null && source.av().HasValueCore()) {
      target.e(source.av().a());
    }
    if (source.s() != null && source.s().HasValueCore()) {
      target.t(source.s().a());
    }
    if (source.ag() != null && source.ag().HasValueCore()) {
      target.d(new long?(source.ag().a()));
    }
    if (source.ab() != null && source.ab().HasValueCore()) {
      target.b(new long?(source.ab().a()));
    }
    if (source.a6() != null && source.a6().HasValueCore()) {
      target.c(new long?(source.a6().a()));
    }
    if (source.u() != null && source.u().HasValueCore()) {
      target.a(new bool?(source.u().b()));
    }
    if (source.a7() != null && source.a7().HasValueCore()) {
      target.m(source.a7().a());
    }
    if (source.g() != null && source.g().HasValueCore()) {
      target.r(source.g().a());
    }
    if (source.ar() != null && source.ar().HasValueCore()) {
      target.d(new bool?(source.ar().b()));
    }
    if (source.n() != null && source.n().HasValueCore()) {
      target.l(new bool?(source.n().b()));
    }
    if (source.ax() != null && source.ax().HasValueCore()) {
      target.n(new bool?(source.ax().b()));
    }
    if (source.ao() != null && source.ao().HasValueCore()) {
      target.a(new Mode3d?((Mode3d)source.ao().a()));
    }
    if (source.@as() != null && source.@as().HasValueCore()) {
      target.c(new bool?(source.@as().b()));
    }
    if (source.z() != null && source.z().HasValueCore()) {
      target.a(new float?(source.z().a()));
    }
    if (source.an() != null && source.an().HasValueCore()) {
      target.e(new bool?(source.an().b()));
    }
    if (source.p() != null && source.p().HasValueCore()) {
      target.u(source.p().a());
    }
    if (source.y() != null && source.y().HasValueCore()) {
      target.n(source.y().a());
    }
    if (source.b() != null && source.b().HasValueCore()) {
      target.a(new ToggleState3?((ToggleState3)source.b().a()));
    }
    if (source.au() != null && source.au().HasValueCore()) {
      target.q(new bool?(source.au().b()));
    }
    if (source.aj() != null && source.aj().HasValueCore()) {
      target.a(source.aj().a());
    }
    if (source.t() != null && source.t().HasValueCore()) {
      target.c(new Step?((Step)source.t().a()));
    }
    if (source.a() != null && source.a().HasValueCore()) {
      target.s(new bool?(source.a().b()));
    }
    if (source.ap() != null && source.ap().HasValueCore()) {
      target.m(new bool?(source.ap().b()));
    }
    if (source.a2() != null && source.a2().HasValueCore()) {
      target.t(new bool?(source.a2().b()));
    }
    if (source.az() != null && source.az().HasValueCore()) {
      target.a(new int?(source.az().a()));
    }
    if (source.ad() != null && source.ad().HasValueCore()) {
      target.l(source.ad().a());
    }
    if (source.at() != null && source.at().HasValueCore()) {
      target.o(new bool?(source.at().b()));
    }
    if (source.c() != null && source.c().HasValueCore()) {
      target.p(new bool?(source.c().b()));
    }
    if (source.af() != null && source.af().HasValueCore()) {
      target.b(new Step?((Step)source.af().a()));
    }
    if (source.a3() != null && source.a3().HasValueCore()) {
      target.a(new long?(source.a3().a()));
    }
    if (source.w() != null && source.w().HasValueCore()) {
      target.o(source.w().a());
    }
    if (source.al() != null && source.al().HasValueCore()) {
      target.k(new bool?(source.al().b()));
    }
    if (source.o() != null && source.o().HasValueCore()) {
      target.g(source.o().a());
    }
    if (source.am() != null && source.am().HasValueCore()) {
      target.a(new SimpleValueWrapper(source.am().a()));
    }
    if (source.a8() != null && source.a8().HasValueCore()) {
      target.i(source.a8().a());
    }
    if (source.q() != null && source.q().HasValueCore()) {
      target.q(source.q().a());
    }
    if (source.aa() != null && source.aa().HasValueCore()) {
      target.u(new bool?(source.aa().b()));
    }
    if (source.ae() != null && source.ae().HasValueCore()) {
      target.b(new bool?(source.ae().b()));
    }
    if (source.ay() != null && source.ay().HasValueCore()) {
      target.k(source.ay().a());
    }
    foreach (XmlNode node in source.ChildNodeArray()) {
      switch (node.Name()) {
        case "stroke":
          // SetResolver installs a new DetailSource, and GetResolver then supplies the object that
          // CopyAllProperties fills. A second "stroke" child repeats both steps with yet another
          // new object.
          target.SetResolver(new DetailSource());
          PropertyCopier.CopyAllProperties((DetailSink)node, target.GetResolver());
          break;
        case "path":
          target.SetValidator(new ItemRecord2());
          PropertyCopier.ReadOptions((OptionsReader)node, target.GetValidator());
          break;
      }
    }
  }

  /// <summary>
  /// decimal.ToString uses the invariant culture, so 1.5 is always written as "1.5" and reads back
  /// the same under any current culture.
  /// </summary>
  public static void WriteNullableDecimalValue(decimal? value, DecimalModel element) {
    if (value.HasValue) {
      // A null value sets no text at all, so an element created just for this call, as in
      // WriteClientData, is left with no text assigned.
      element.SetText(value.Value.ToString(CultureInfo.InvariantCulture));
    }
  }

  /// <summary>
  /// Null or empty text yields null. Otherwise decimal.Parse runs under the invariant culture and
  /// throws FormatException on text it cannot read, such as "abc".
  /// </summary>
  public static void ReadNullableDecimalValue(DecimalModel element, out decimal? value) {
    // The out parameter is assigned null first, because C# requires every out parameter to be
    // assigned on every path. All Read helpers in this class start the same way.
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = decimal.Parse(element.Text(), CultureInfo.InvariantCulture);
    }
  }

  /// <summary>
  /// Follows the same rules as WriteNullableDecimalValue, but for a DecimalTextModel element:
  /// invariant culture, and nothing is written for null. Decimal keeps trailing zeros, so 2.50m is
  /// written as "2.50", not "2.5".
  /// </summary>
  public static void WriteNullableDecimalText(decimal? value, DecimalTextModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString(CultureInfo.InvariantCulture));
    }
  }

  /// <summary>
  /// decimal.Parse with only a format provider uses the Number style, which accepts group
  /// separators. Under the invariant culture, "1,5" therefore reads as 15, not 1.5, while "1.5"
  /// reads as 1.5 whatever the current culture is.
  /// </summary>
  public static void ReadNullableDecimalText(DecimalTextModel element, out decimal? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = decimal.Parse(element.Text(), CultureInfo.InvariantCulture);
    }
  }

  /// <summary>
  /// Unlike the Fmla* string writers, this skips both null and empty strings. An empty anchor
  /// therefore adds no text, and ReadStringAnchor returns null for it.
  /// </summary>
  public static void WriteStringAnchor(string value, AnchorModel element) {
    if (!string.IsNullOrEmpty(value)) {
      element.SetText(value);
    }
  }

  /// <summary>
  /// Empty text and missing text both produce null. After a round trip, the caller cannot tell a
  /// null anchor from an empty one.
  /// </summary>
  public static void ReadStringAnchor(AnchorModel element, out string value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = element.Text();
    }
  }

  /// <summary>
  /// Skips null and empty strings alike, so only non-empty text is ever set on the element.
  /// </summary>
  public static void WriteStringAutoFill(string value, AutoFillModel element) {
    if (!string.IsNullOrEmpty(value)) {
      element.SetText(value);
    }
  }

  /// <summary>
  /// Empty text becomes null here too, matching WriteStringAutoFill, which never writes an empty
  /// string.
  /// </summary>
  public static void ReadStringAutoFill(AutoFillModel element, out string value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = element.Text();
    }
  }

  /// <summary>
  /// bool.ToString always gives "True" or "False", whatever the culture. bool.Parse on the read
  /// side accepts those words in any letter case and ignores surrounding white space.
  /// </summary>
  public static void WriteBoolAutoLine(bool? value, AutoLineModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  /// <summary>
  /// Missing or empty text leaves the value null. Any other text that is not true or false, such as
  /// "1" or "yes", makes bool.Parse throw FormatException out of this method and out of
  /// ReadClientData.
  /// </summary>
  public static void ReadBoolAutoLine(AutoLineModel element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Same boolean scheme as WriteBoolAutoLine: the element gets "True" or "False", or no text when
  /// the value is null.
  /// </summary>
  public static void WriteBoolAutoScale(bool? value, AutoScaleModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  /// <summary>
  /// Reads back what WriteBoolAutoScale writes. "TRUE" is also accepted, because bool.Parse ignores
  /// case.
  /// </summary>
  public static void ReadBoolAutoScale(AutoScaleModel element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// A null value writes nothing. ReadBoolAutoPict then sees no text and returns null.
  /// </summary>
  public static void WriteBoolAutoPict(bool? value, AutoPictModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolAutoPict(AutoPictModel element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Writes "True" or "False"; ReadClientData reads it from a child named "Camera".
  /// </summary>
  public static void WriteBoolCamera(bool? value, CameraModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolCamera(CameraModel element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Writes "True" or "False" text, or nothing for null.
  /// </summary>
  public static void WriteBoolCancel(bool? value, CancelModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolCancel(CancelModel element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Writes the enum's underlying integer as text, but only for members a, b and c. Any other
  /// value, such as one produced by casting an out-of-range integer, writes nothing even though
  /// HasValue is true.
  /// </summary>
  public static void WriteCheckedState(Level3Ei? value, CheckedModel element) {
    if (value.HasValue) {
      switch (value.Value) {
        case Level3Ei.a:
        case Level3Ei.b:
        case Level3Ei.c:
          element.SetText(((int)value.Value).ToString());
          break;
      }
    }
  }

  /// <summary>
  /// Tests "1", "2" and "0" in that order and stops at the first match. string.Compare checks the
  /// whole string, so text such as "01" or " 1" matches none of them and leaves the value null
  /// rather than throwing. The ignore-case flag makes no difference for digits.
  /// </summary>
  public static void ReadCheckedState(CheckedModel element, out Level3Ei? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      if (string.Compare("1", element.Text(), true) == 0) {
        value = Level3Ei.b;
        return;
      }
      if (string.Compare("2", element.Text(), true) == 0) {
        value = Level3Ei.c;
        return;
      }
      if (string.Compare("0", element.Text(), true) == 0) {
        value = Level3Ei.a;
      }
    }
  }

  /// <summary>
  /// Writes a spreadsheet cell style as client data. The category becomes an attribute through
  /// EnumConverter&lt;ControlType2&gt;. Every other present value becomes one child node that is
  /// created, attached to target and then filled by the matching Write* helper in this class. The
  /// getter fed to each child is fixed only by these blocks; ReadClientData holds the reverse
  /// mapping, keyed by element name.
  /// </summary>
  public static void WriteClientData(SpreadsheetCellStyle style, ClientDataWriterTarget target) {
    if (style.GetCategory().HasValue) {
      // The category is cast to ControlType2, which selects the EnumConverter used. The cast keeps
      // the underlying integer value unchanged.
      target.a(EnumConverter<ControlType2>.b((ControlType2)style.GetCategory().Value));
    }
    if (style.GetOrientation().HasValue) {
      // Each block tests HasValue or null before creating the node, so absent style values add no
      // child at all. The Write helpers check again, so they also behave when called directly with
      // null.
      VTEditProperty vtEdit = new VTEditProperty();
      target.a(new XmlNode[] { vtEdit });
      WriteVtEditType(style.GetOrientation(), vtEdit);
    }
    if (style.GetTitle() != null) {
      ScriptTextProperty scriptText = new ScriptTextProperty();
      target.a(new XmlNode[] { scriptText });
      WriteStringScriptText(style.GetTitle(), scriptText);
    }
    if (style.GetCaption() != null) {
      ScriptExtendedProperty scriptExtended = new ScriptExtendedProperty();
      target.a(new XmlNode[] { scriptExtended });
      WriteStringScriptExtended(style.GetCaption(), scriptExtended);
    }
    if (style.GetIsVisible().HasValue) {
      DefaultSizeProperty defaultSize = new DefaultSizeProperty();
      target.a(new XmlNode[] { defaultSize });
      WriteBoolDefaultSize(style.GetIsVisible(), defaultSize);
    }
    if (style.GetFooter() != null) {
      FmlaRangeProperty fmlaRange = new FmlaRangeProperty();
      target.a(new XmlNode[] { fmlaRange });
      WriteStringFmlaRange(style.GetFooter(), fmlaRange);
    }
    if (style.GetLevel().HasValue) {
      WidthMinProperty widthMin = new WidthMinProperty();
      target.a(new XmlNode[] { widthMin });
      WriteIntWidthMin(style.GetLevel(), widthMin);
    }
    if (style.GetIsLocked().HasValue) {
      LockedProperty locked = new LockedProperty();
      target.a(new XmlNode[] { locked });
      WriteBoolLocked(style.GetIsLocked(), locked);
    }
    if (style.GetPrefix() != null) {
      // Strings here are only checked for null. WriteStringAnchor also skips empty text, so an
      // empty prefix still adds an AnchorModel child but leaves its text unset.
      AnchorModel anchor = new AnchorModel();
      target.a(new XmlNode[] { anchor });
      WriteStringAnchor(style.GetPrefix(), anchor);
    }
    if (style.GetSuffix() != null) {
      AutoFillModel autoFill = new AutoFillModel();
      target.a(new XmlNode[] { autoFill });
      WriteStringAutoFill(style.GetSuffix(), autoFill);
    }
    if (style.GetIsWrapped().HasValue) {
      AutoLineModel autoLine = new AutoLineModel();
      target.a(new XmlNode[] { autoLine });
      WriteBoolAutoLine(style.GetIsWrapped(), autoLine);
    }
    if (style.GetIsBold().HasValue) {
      AutoPictModel autoPict = new AutoPictModel();
      target.a(new XmlNode[] { autoPict });
      WriteBoolAutoPict(style.GetIsBold(), autoPict);
    }
    if (style.GetFontName() != null) {
      FmlaMacroProperty fmlaMacro = new FmlaMacroProperty();
      target.a(new XmlNode[] { fmlaMacro });
      WriteStringFmlaMacro(style.GetFontName(), fmlaMacro);
    }
    if (style.GetHorizontalAlignment().HasValue) {
      // Both alignment children are written by name-mapping helpers. A value not among the five
      // names those helpers list adds the child but sets no text on it.
      TextHAlignProperty textHAlign = new TextHAlignProperty();
      target.a(new XmlNode[] { textHAlign });
      WriteTextHAlign(style.GetHorizontalAlignment(), textHAlign);
    }
    if (style.GetVerticalAlignment().HasValue) {
      TextVAlignModel textVAlign = new TextVAlignModel();
      target.a(new XmlNode[] { textVAlign });
      WriteTextVAlign(style.GetVerticalAlignment(), textVAlign);
    }
    if (style.GetIsItalic().HasValue) {
      LockTextProperty lockText = new LockTextProperty();
      target.a(new XmlNode[] { lockText });
      WriteBoolLockText(style.GetIsItalic(), lockText);
    }
    if (style.GetIsUnderlined().HasValue) {
      JustLastXProperty justLastX = new JustLastXProperty();
      target.a(new XmlNode[] { justLastX });
      WriteBoolJustLastX(style.GetIsUnderlined(), justLastX);
    }
    if (style.GetIsStrikethrough().HasValue) {
      SecretEditModel secretEdit = new SecretEditModel();
      target.a(new XmlNode[] { secretEdit });
      WriteBoolSecretEdit(style.GetIsStrikethrough(), secretEdit);
    }
    if (style.GetIsShrinkToFit().HasValue) {
      DefaultProperty defaultButton = new DefaultProperty();
      target.a(new XmlNode[] { defaultButton });
      WriteBoolDefault(style.GetIsShrinkToFit(), defaultButton);
    }
    if (style.GetIsMerged().HasValue) {
      HelpProperty help = new HelpProperty();
      target.a(new XmlNode[] { help });
      WriteBoolHelp(style.GetIsMerged(), help);
    }
    if (style.GetIsHidden().HasValue) {
      CancelModel cancel = new CancelModel();
      target.a(new XmlNode[] { cancel });
      WriteBoolCancel(style.GetIsHidden(), cancel);
    }
    if (style.GetIsProtected().HasValue) {
      DismissProperty dismiss = new DismissProperty();
      target.a(new XmlNode[] { dismiss });
      WriteBoolDismiss(style.GetIsProtected(), dismiss);
    }
    // Width is written into the element named by DecimalModel. The number is written with the
    // invariant culture, as in WriteNullableDecimalValue.
    if (style.GetWidth().HasValue) {
      DecimalModel accel = new DecimalModel();
      target.a(new XmlNode[] { accel });
      WriteNullableDecimalValue(style.GetWidth(), accel);
    }
    if (style.GetIsFilled().HasValue) {
      DisabledProperty disabled = new DisabledProperty();
      target.a(new XmlNode[] { disabled });
      WriteBoolDisabled(style.GetIsFilled(), disabled);
    }
    if (style.GetRowIndex().HasValue) {
      // Row and column indexes are unsigned and are written with uint.ToString. On reading,
      // uint.Parse throws OverflowException for text such as "-1" and FormatException for "1.0".
      RowProperty row = new RowProperty();
      target.a(new XmlNode[] { row });
      WriteUintRow(style.GetRowIndex(), row);
    }
    if (style.GetColumnIndex().HasValue) {
      ColumnModel column = new ColumnModel();
      target.a(new XmlNode[] { column });
      WriteUintColumn(style.GetColumnIndex(), column);
    }
    if (style.GetIsSelected().HasValue) {
      VisibleModel visible = new VisibleModel();
      target.a(new XmlNode[] { visible });
      WriteBoolVisible(style.GetIsSelected(), visible);
    }
    if (style.GetIsFrozen().HasValue) {
      RowHiddenProperty rowHidden = new RowHiddenProperty();
      target.a(new XmlNode[] { rowHidden });
      WriteBoolRowHidden(style.GetIsFrozen(), rowHidden);
    }
    if (style.GetIsGridVisible().HasValue) {
      ColHiddenModel colHidden = new ColHiddenModel();
      target.a(new XmlNode[] { colHidden });
      WriteBoolColHidden(style.GetIsGridVisible(), colHidden);
    }
    if (style.GetIsBordered().HasValue) {
      MultiLineProperty multiLine = new MultiLineProperty();
      target.a(new XmlNode[] { multiLine });
      WriteBoolMultiLine(style.GetIsBordered(), multiLine);
    }
    if (style.GetIsIndented().HasValue) {
      VScrollModel vScroll = new VScrollModel();
      target.a(new XmlNode[] { vScroll });
      WriteBoolVScroll(style.GetIsIndented(), vScroll);
    }
    if (style.GetIsAutoFit().HasValue) {
      ValidIdsModel validIds = new ValidIdsModel();
      target.a(new XmlNode[] { validIds });
      WriteBoolValidIds(style.GetIsAutoFit(), validIds);
    }
    if (style.GetFirstRow().HasValue) {
      MaxModel max = new MaxModel();
      target.a(new XmlNode[] { max });
      WriteIntMax(style.GetFirstRow(), max);
    }
    if (style.GetLastRow().HasValue) {
      SelModel sel = new SelModel();
      target.a(new XmlNode[] { sel });
      WriteIntSel(style.GetLastRow(), sel);
    }
    if (style.GetIsRightToLeft().HasValue) {
      NoThreeD2Property noThreeD2 = new NoThreeD2Property();
      target.a(new XmlNode[] { noThreeD2 });
      WriteBoolNoThreeD2(style.GetIsRightToLeft(), noThreeD2);
    }
    if (style.GetSelection().HasValue) {
      SelTypeModel selType = new SelTypeModel();
      target.a(new XmlNode[] { selType });
      WriteSelType(style.GetSelection(), selType);
    }
    if (style.GetNote() != null) {
      MultiSelProperty multiSel = new MultiSelProperty();
      target.a(new XmlNode[] { multiSel });
      WriteStringMultiSel(style.GetNote(), multiSel);
    }
    if (style.GetColor() != null) {
      LctProperty lct = new LctProperty();
      target.a(new XmlNode[] { lct });
      WriteStringLct(style.GetColor(), lct);
    }
    if (style.GetPattern() != null) {
      ListItemProperty listItem = new ListItemProperty();
      target.a(new XmlNode[] { listItem });
      WriteStringListItem(style.GetPattern(), listItem);
    }
    if (style.GetBorderStyle().HasValue) {
      DropStyleProperty dropStyle = new DropStyleProperty();
      target.a(new XmlNode[] { dropStyle });
      WriteDropStyle(style.GetBorderStyle(), dropStyle);
    }
    if (style.GetIsEnabled().HasValue) {
      ColoredModel colored = new ColoredModel();
      target.a(new XmlNode[] { colored });
      WriteBoolColored(style.GetIsEnabled(), colored);
    }
    if (style.GetZoom().HasValue) {
      DropLinesProperty dropLines = new DropLinesProperty();
      target.a(new XmlNode[] { dropLines });
      WriteIntDropLines(style.GetZoom(), dropLines);
    }
    if (style.GetSort().HasValue) {
      // GetSort's value goes to a CheckedModel child through WriteCheckedState, which sets text
      // only for three enum members.
      CheckedModel checkedNode = new CheckedModel();
      target.a(new XmlNode[] { checkedNode });
      WriteCheckedState(style.GetSort(), checkedNode);
    }
    if (style.GetComment() != null) {
      FmlaLinkProperty fmlaLink = new FmlaLinkProperty();
      target.a(new XmlNode[] { fmlaLink });
      WriteStringFmlaLink(style.GetComment(), fmlaLink);
    }
    if (style.GetAlias() != null) {
      FmlaPictProperty fmlaPict = new FmlaPictProperty();
      target.a(new XmlNode[] { fmlaPict });
      WriteStringFmlaPict(style.GetAlias(), fmlaPict);
    }
    if (style.GetIsReadOnly().HasValue) {
      NoThreeDProperty noThreeD = new NoThreeDProperty();
      target.a(new XmlNode[] { noThreeD });
      WriteBoolNoThreeD(style.GetIsReadOnly(), noThreeD);
    }
    if (style.GetIsPrinted().HasValue) {
      FirstButtonProperty firstButton = new FirstButtonProperty();
      target.a(new XmlNode[] { firstButton });
      WriteBoolFirstButton(style.GetIsPrinted(), firstButton);
    }
    if (style.GetFormat() != null) {
      FmlaGroupProperty fmlaGroup = new FmlaGroupProperty();
      target.a(new XmlNode[] { fmlaGroup });
      WriteStringFmlaGroup(style.GetFormat(), fmlaGroup);
    }
    if (style.GetPadding().HasValue) {
      ValProperty val = new ValProperty();
      target.a(new XmlNode[] { val });
      WriteIntVal(style.GetPadding(), val);
    }
    if (style.GetSpacing().HasValue) {
      MinProperty min = new MinProperty();
      target.a(new XmlNode[] { min });
      WriteIntMin(style.GetSpacing(), min);
    }
    if (style.GetIsMultiline().HasValue) {
      AutoScaleModel autoScale = new AutoScaleModel();
      target.a(new XmlNode[] { autoScale });
      WriteBoolAutoScale(style.GetIsMultiline(), autoScale);
    }
    if (style.GetAngle().HasValue) {
      IncProperty inc = new IncProperty();
      target.a(new XmlNode[] { inc });
      WriteIntInc(style.GetAngle(), inc);
    }
    if (style.GetRotation().HasValue) {
      PageProperty page = new PageProperty();
      target.a(new XmlNode[] { page });
      WriteIntPage(style.GetRotation(), page);
    }
    if (style.GetIsCollapsed().HasValue) {
      HorizProperty horiz = new HorizProperty();
      target.a(new XmlNode[] { horiz });
      WriteBoolHoriz(style.GetIsCollapsed(), horiz);
    }
    if (style.GetPriority().HasValue) {
      DxModel dx = new DxModel();
      target.a(new XmlNode[] { dx });
      WriteIntDx(style.GetPriority(), dx);
    }
    if (style.GetIsExpanded().HasValue) {
      MapOcxProperty mapOcx = new MapOcxProperty();
      target.a(new XmlNode[] { mapOcx });
      WriteBoolMapOcx(style.GetIsExpanded(), mapOcx);
    }
    if (style.GetTint().HasValue) {
      // GetTint's value goes through WritePictureFormat, which writes one of seven fixed names.
      // Any other value adds the child with no text.
      PictureModel picture = new PictureModel();
      target.a(new XmlNode[] { picture });
      WritePictureFormat(style.GetTint(), picture);
    }
    if (style.GetIsLinked().HasValue) {
      CameraModel camera = new CameraModel();
      target.a(new XmlNode[] { camera });
      WriteBoolCamera(style.GetIsLinked(), camera);
    }
    if (style.GetIsTransparent().HasValue) {
      RecalcAlwaysProperty recalcAlways = new RecalcAlwaysProperty();
      target.a(new XmlNode[] { recalcAlways });
      WriteBoolRecalcAlways(style.GetIsTransparent(), recalcAlways);
    }
    if (style.GetLanguage() != null) {
      FmlaTxbxProperty fmlaTxbx = new FmlaTxbxProperty();
      target.a(new XmlNode[] { fmlaTxbx });
      WriteStringFmlaTxbx(style.GetLanguage(), fmlaTxbx);
    }
    if (style.GetIsSigned().HasValue) {
      SizeWithCellsProperty sizeWithCells = new SizeWithCellsProperty();
      target.a(new XmlNode[] { sizeWithCells });
      WriteBoolSizeWithCells(style.GetIsSigned(), sizeWithCells);
    }
    if (style.GetIsSorted().HasValue) {
      UiObjModel uiObj = new UiObjModel();
      target.a(new XmlNode[] { uiObj });
      WriteBoolUiObj(style.GetIsSorted(), uiObj);
    }
    if (style.GetIsFiltered().HasValue) {
      PrintObjectProperty printObject = new PrintObjectProperty();
      target.a(new XmlNode[] { printObject });
      WriteBoolPrintObject(style.GetIsFiltered(), printObject);
    }
    if (style.GetShape().HasValue) {
      ScriptLocationProperty scriptLocation = new ScriptLocationProperty();
      target.a(new XmlNode[] { scriptLocation });
      WriteScriptLocation(style.GetShape(), scriptLocation);
    }
    if (style.GetIsDefault().HasValue) {
      DdeProperty dde = new DdeProperty();
      target.a(new XmlNode[] { dde });
      WriteBoolDde(style.GetIsDefault(), dde);
    }
    if (style.GetHeight().HasValue) {
      // This DecimalTextModel child is filled by WriteNullableDecimalText, so the number is
      // written with the invariant culture, the same as the width above.
      DecimalTextModel accel2 = new DecimalTextModel();
      target.a(new XmlNode[] { accel2 });
      WriteNullableDecimalText(style.GetHeight(), accel2);
    }
    if (style.@as().HasValue) {
      ScriptLanguageProperty scriptLanguage = new ScriptLanguageProperty();
      target.a(new XmlNode[] { scriptLanguage });
      // WriteScriptLanguage writes this value as its underlying integer, not as a name.
      WriteScriptLanguage(style.@as(), scriptLanguage);
    }
    if (style.GetIsDirty().HasValue) {
      MoveWithCellsProperty moveWithCells = new MoveWithCellsProperty();
      target.a(new XmlNode[] { moveWithCells });
      WriteBoolMoveWithCells(style.GetIsDirty(), moveWithCells);
    }
  }

  /// <summary>
  /// Reads client data back into a style. First the attribute is stored, when it is set. Then each
  /// child is matched on its exact, case-sensitive name, parsed by the Read* helper for that
  /// element, and the result is handed to a style setter. Children are handled in document order,
  /// and unknown names are ignored. If a helper throws, the exception leaves this method, and
  /// setters that have already run keep their values.
  /// </summary>
  public static void ReadClientData(ClientDataWriterTarget source, SpreadsheetCellStyle style) {
    if (source.a() != null && source.a().HasValueCore()) {
      // The attribute is cast to Level19, which selects the SetBorderStyle overload for Level19?.
      // Many children below also call SetBorderStyle, and each call resolves to the overload for
      // its own value type.
      style.SetBorderStyle(new Level19?((Level19)source.a().a()));
    }
    foreach (XmlNode node in source.ChildNodeArray()) {
      string name = node.Name();
      // The names here keep the element casing, such as "VTEdit", "LCT", "MapOCX", "UIObj", "DDE"
      // and "CF". A child named "vtedit" or "Lct" therefore falls through and is skipped.
      switch (name) {
        case "VTEdit":
          Level52? vtEdit;
          // ReadVtEditType casts the parsed integer to Level52 without checking it, so any numeric
          // text is accepted.
          ReadVtEditType((VTEditProperty)node, out vtEdit);
          style.SetBorderStyle(vtEdit);
          break;
        case "ScriptText":
          string scriptText;
          ReadStringScriptText((ScriptTextProperty)node, out scriptText);
          style.SetTitle(scriptText);
          break;
        case "ScriptExtended":
          string scriptExtended;
          ReadStringScriptExtended((ScriptExtendedProperty)node, out scriptExtended);
          style.SetCaption(scriptExtended);
          break;
        case "DefaultSize":
          bool? defaultSize;
          ReadBoolDefaultSize((DefaultSizeProperty)node, out defaultSize);
          style.SetIsVisible(defaultSize);
          break;
        case "FmlaRange":
          string fmlaRange;
          ReadStringFmlaRange((FmlaRangeProperty)node, out fmlaRange);
          style.SetFooter(fmlaRange);
          break;
        case "WidthMin":
          int? widthMin;
          ReadIntWidthMin((WidthMinProperty)node, out widthMin);
          style.SetIsVisible(widthMin);
          break;
        case "Locked":
          bool? locked;
          ReadBoolLocked((LockedProperty)node, out locked);
          style.SetIsLocked(locked);
          break;
        case "Anchor":
          string anchor;
          ReadStringAnchor((AnchorModel)node, out anchor);
          style.SetPrefix(anchor);
          break;
        case "AutoFill":
          string autoFill;
          ReadStringAutoFill((AutoFillModel)node, out autoFill);
          style.SetSuffix(autoFill);
          break;
        case "AutoLine":
          bool? autoLine;
          ReadBoolAutoLine((AutoLineModel)node, out autoLine);
          style.SetIsWrapped(autoLine);
          break;
        case "AutoPict":
          bool? autoPict;
          ReadBoolAutoPict((AutoPictModel)node, out autoPict);
          style.SetIsBold(autoPict);
          break;
        case "FmlaMacro":
          string fmlaMacro;
          ReadStringFmlaMacro((FmlaMacroProperty)node, out fmlaMacro);
          style.SetFontName(fmlaMacro);
          break;
        case "TextHAlign":
          TextHorizontalAlignmentType? textHAlign;
          ReadTextHAlign((TextHAlignProperty)node, out textHAlign);
          style.SetBorderStyle(textHAlign);
          break;
        case "TextVAlign":
          TextVerticalAlignmentType? textVAlign;
          ReadTextVAlign((TextVAlignModel)node, out textVAlign);
          style.SetBorderStyle(textVAlign);
          break;
        case "LockText":
          bool? lockText;
          ReadBoolLockText((LockTextProperty)node, out lockText);
          style.SetIsItalic(lockText);
          break;
        case "JustLastX":
          bool? justLastX;
          ReadBoolJustLastX((JustLastXProperty)node, out justLastX);
          style.SetIsUnderlined(justLastX);
          break;
        case "SecretEdit":
          bool? secretEdit;
          ReadBoolSecretEdit((SecretEditModel)node, out secretEdit);
          style.SetIsStrikethrough(secretEdit);
          break;
        case "Default":
          bool? defaultButton;
          ReadBoolDefault((DefaultProperty)node, out defaultButton);
          style.SetIsShrinkToFit(defaultButton);
          break;
        case "Help":
          bool? help;
          ReadBoolHelp((HelpProperty)node, out help);
          style.SetIsMerged(help);
          break;
        case "Cancel":
          bool? cancel;
          ReadBoolCancel((CancelModel)node, out cancel);
          style.SetIsHidden(cancel);
          break;
        case "Dismiss":
          bool? dismiss;
          ReadBoolDismiss((DismissProperty)node, out dismiss);
          style.SetIsProtected(dismiss);
          break;
        case "Accel":
          decimal? accel;
          ReadNullableDecimalValue((DecimalModel)node, out accel);
          // "Accel" is parsed by the DecimalModel reader and "Accel2" by the DecimalTextModel
          // reader. Both parse with the invariant culture, and both throw FormatException on text
          // that is not a number.
          style.SetBorderStyle(accel);
          break;
        case "Disabled":
          bool? disabled;
          ReadBoolDisabled((DisabledProperty)node, out disabled);
          style.SetIsFilled(disabled);
          break;
        case "Row":
          uint? row;
          ReadUintRow((RowProperty)node, out row);
          style.SetHeight(row);
          break;
        case "Column":
          uint? column;
          ReadUintColumn((ColumnModel)node, out column);
          style.SetBorderStyle(column);
          break;
        case "Visible":
          bool? visible;
          ReadBoolVisible((VisibleModel)node, out visible);
          style.SetIsSelected(visible);
          break;
        case "RowHidden":
          bool? rowHidden;
          ReadBoolRowHidden((RowHiddenProperty)node, out rowHidden);
          style.SetIsFrozen(rowHidden);
          break;
        case "ColHidden":
          bool? colHidden;
          ReadBoolColHidden((ColHiddenModel)node, out colHidden);
          style.SetIsGridVisible(colHidden);
          break;
        case "MultiLine":
          bool? multiLine;
          ReadBoolMultiLine((MultiLineProperty)node, out multiLine);
          style.SetIsBordered(multiLine);
          break;
        case "VScroll":
          bool? vScroll;
          ReadBoolVScroll((VScrollModel)node, out vScroll);
          style.SetIsIndented(vScroll);
          break;
        case "ValidIds":
          bool? validIds;
          ReadBoolValidIds((ValidIdsModel)node, out validIds);
          style.SetFirstRow(validIds);
          break;
        case "Max":
          int? max;
          ReadIntMax((MaxModel)node, out max);
          style.SetFirstRow(max);
          break;
        case "Sel":
          int? sel;
          ReadIntSel((SelModel)node, out sel);
          style.SetIsBold(sel);
          break;
        case "NoThreeD2":
          bool? noThreeD2;
          ReadBoolNoThreeD2((NoThreeD2Property)node, out noThreeD2);
          style.SetIsRightToLeft(noThreeD2);
          break;
        case "SelType":
          SelectionType? selType;
          ReadSelType((SelTypeModel)node, out selType);
          style.SetBorderStyle(selType);
          break;
        case "MultiSel":
          string multiSel;
          ReadStringMultiSel((MultiSelProperty)node, out multiSel);
          style.SetNote(multiSel);
          break;
        case "LCT":
          string lct;
          ReadStringLct((LctProperty)node, out lct);
          style.SetColor(lct);
          break;
        case "ListItem":
          string listItem;
          ReadStringListItem((ListItemProperty)node, out listItem);
          style.SetPattern(listItem);
          break;
        case "DropStyle":
          Level3Option? dropStyle;
          ReadDropStyle((DropStyleProperty)node, out dropStyle);
          style.SetBorderStyle(dropStyle);
          break;
        case "Colored":
          bool? colored;
          ReadBoolColored((ColoredModel)node, out colored);
          style.SetIsEnabled(colored);
          break;
        case "DropLines":
          int? dropLines;
          ReadIntDropLines((DropLinesProperty)node, out dropLines);
          style.SetBorderStyle(dropLines);
          break;
        case "Checked":
          Level3Ei? checkedState;
          ReadCheckedState((CheckedModel)node, out checkedState);
          style.SetBorderStyle(checkedState);
          break;
        case "FmlaLink":
          string fmlaLink;
          ReadStringFmlaLink((FmlaLinkProperty)node, out fmlaLink);
          style.SetComment(fmlaLink);
          break;
        case "FmlaPict":
          string fmlaPict;
          ReadStringFmlaPict((FmlaPictProperty)node, out fmlaPict);
          style.SetAlias(fmlaPict);
          break;
        case "NoThreeD":
          bool? noThreeD;
          ReadBoolNoThreeD((NoThreeDProperty)node, out noThreeD);
          style.SetIsReadOnly(noThreeD);
          break;
        case "FirstButton":
          bool? firstButton;
          ReadBoolFirstButton((FirstButtonProperty)node, out firstButton);
          style.SetIsPrinted(firstButton);
          break;
        case "FmlaGroup":
          string fmlaGroup;
          ReadStringFmlaGroup((FmlaGroupProperty)node, out fmlaGroup);
          style.SetFormat(fmlaGroup);
          break;
        case "Val":
          int? val;
          ReadIntVal((ValProperty)node, out val);
          style.SetIsExpanded(val);
          break;
        case "Min":
          int? min;
          ReadIntMin((MinProperty)node, out min);
          style.SetIsStrikethrough(min);
          break;
        case "AutoScale":
          bool? autoScale;
          ReadBoolAutoScale((AutoScaleModel)node, out autoScale);
          style.SetIsMultiline(autoScale);
          break;
        case "Inc":
          int? inc;
          ReadIntInc((IncProperty)node, out inc);
          style.SetAngle(inc);
          break;
        case "Page":
          int? page;
          ReadIntPage((PageProperty)node, out page);
          style.SetIsEnabled(page);
          break;
        case "Horiz":
          bool? horiz;
          ReadBoolHoriz((HorizProperty)node, out horiz);
          style.SetIsCollapsed(horiz);
          break;
        case "Dx":
          int? dx;
          ReadIntDx((DxModel)node, out dx);
          style.SetHeight(dx);
          break;
        case "MapOCX":
          bool? mapOcx;
          ReadBoolMapOcx((MapOcxProperty)node, out mapOcx);
          style.SetIsExpanded(mapOcx);
          break;
        case "CF":
          // "CF" children are read as picture formats. Names the reader does not know give null,
          // which is then passed to this SetBorderStyle overload.
          Index3? pictureFormat;
          ReadPictureFormat((PictureModel)node, out pictureFormat);
          style.SetBorderStyle(pictureFormat);
          break;
        case "Camera":
          bool? camera;
          ReadBoolCamera((CameraModel)node, out camera);
          style.SetAngle(camera);
          break;
        case "RecalcAlways":
          bool? recalcAlways;
          ReadBoolRecalcAlways((RecalcAlwaysProperty)node, out recalcAlways);
          style.SetIsTransparent(recalcAlways);
          break;
        case "FmlaTxbx":
          string fmlaTxbx;
          ReadStringFmlaTxbx((FmlaTxbxProperty)node, out fmlaTxbx);
          style.SetLanguage(fmlaTxbx);
          break;
        case "SizeWithCells":
          bool? sizeWithCells;
          ReadBoolSizeWithCells((SizeWithCellsProperty)node, out sizeWithCells);
          style.SetIsSigned(sizeWithCells);
          break;
        case "UIObj":
          bool? uiObj;
          ReadBoolUiObj((UiObjModel)node, out uiObj);
          style.SetIsSorted(uiObj);
          break;
        case "PrintObject":
          bool? printObject;
          ReadBoolPrintObject((PrintObjectProperty)node, out printObject);
          style.SetIsFiltered(printObject);
          break;
        case "ScriptLocation":
          PairOption? scriptLocation;
          ReadScriptLocation((ScriptLocationProperty)node, out scriptLocation);
          style.SetBorderStyle(scriptLocation);
          break;
        case "DDE":
          bool? dde;
          ReadBoolDde((DdeProperty)node, out dde);
          style.SetHeight(dde);
          break;
        case "Accel2":
          decimal? accel2;
          ReadNullableDecimalText((DecimalTextModel)node, out accel2);
          style.SetHeight(accel2);
          break;
        case "ScriptLanguage":
          Level4Alt? scriptLanguage;
          ReadScriptLanguage((ScriptLanguageProperty)node, out scriptLanguage);
          style.SetBorderStyle(scriptLanguage);
          break;
        case "MoveWithCells":
          bool? moveWithCells;
          ReadBoolMoveWithCells((MoveWithCellsProperty)node, out moveWithCells);
          style.SetBorderStyle(moveWithCells);
          break;
      }
    }
  }

  /// <summary>
  /// Writes one of seven fixed names for the seven listed Index3 members; any other value leaves
  /// the element without text. ReadPictureFormat recognises the same names in any case, so
  /// Index3.Index5 is written as "Png" and reads back as Index3.Index5.
  /// </summary>
  public static void WritePictureFormat(Index3? value, PictureModel element) {
    if (value.HasValue) {
      switch (value.Value) {
        case Index3.Index4:
          element.SetText("PictScreen");
          break;
        case Index3.Index2:
          element.SetText("Bitmap");
          break;
        case Index3.Index1:
          element.SetText("Pict");
          break;
        case Index3.Index0:
          element.SetText("PictOld");
          break;
        case Index3.Index32:
          element.SetText("PictPrint");
          break;
        case Index3.Index6:
          element.SetText("Jpeg");
          break;
        case Index3.Index5:
          element.SetText("Png");
          break;
      }
    }
  }

  /// <summary>
  /// Each comparison covers the whole string, so "Pict" matches neither "PictScreen" nor "PictOld",
  /// and the order of the checks does not change the result. Text outside the seven names, such as
  /// "gif", leaves null rather than throwing.
  /// </summary>
  public static void ReadPictureFormat(PictureModel element, out Index3? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      if (string.Compare("Bitmap", element.Text(), true) == 0) {
        value = Index3.Index2;
        return;
      }
      if (string.Compare("Pict", element.Text(), true) == 0) {
        value = Index3.Index1;
        return;
      }
      if (string.Compare("PictOld", element.Text(), true) == 0) {
        value = Index3.Index0;
        return;
      }
      if (string.Compare("PictPrint", element.Text(), true) == 0) {
        value = Index3.Index32;
        return;
      }
      if (string.Compare("PictScreen", element.Text(), true) == 0) {
        value = Index3.Index4;
        return;
      }
      if (string.Compare("Jpeg", element.Text(), true) == 0) {
        value = Index3.Index6;
        return;
      }
      if (string.Compare("Png", element.Text(), true) == 0) {
        value = Index3.Index5;
      }
    }
  }

  /// <summary>
  /// Writes "True" or "False"; nothing is written when the value is null.
  /// </summary>
  public static void WriteBoolColored(bool? value, ColoredModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  /// <summary>
  /// Empty or missing text gives null. Text that is not a boolean word throws FormatException from
  /// bool.Parse.
  /// </summary>
  public static void ReadBoolColored(ColoredModel element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Same boolean text scheme as the other Write helpers: "True", "False" or no text.
  /// </summary>
  public static void WriteBoolColHidden(bool? value, ColHiddenModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolColHidden(ColHiddenModel element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// uint.ToString uses the current culture but produces only digits, so 12 is written as "12".
  /// </summary>
  public static void WriteUintColumn(uint? value, ColumnModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  /// <summary>
  /// uint.Parse uses the current culture. "12" reads as 12, "12.0" throws FormatException, and
  /// anything above 4294967295 throws OverflowException.
  /// </summary>
  public static void ReadUintColumn(ColumnModel element, out uint? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = uint.Parse(element.Text());
    }
  }

  /// <summary>
  /// Row indexes follow the same uint text scheme as columns.
  /// </summary>
  public static void WriteUintRow(uint? value, RowProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  /// <summary>
  /// Behaves like ReadUintColumn: empty text gives null, and negative or fractional text throws.
  /// </summary>
  public static void ReadUintRow(RowProperty element, out uint? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = uint.Parse(element.Text());
    }
  }

  /// <summary>
  /// Writes "True" or "False"; ReadClientData reads it from a child named "DDE".
  /// </summary>
  public static void WriteBoolDde(bool? value, DdeProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolDde(DdeProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Boolean written as "True" or "False" and read back with bool.Parse.
  /// </summary>
  public static void WriteBoolDefault(bool? value, DefaultProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolDefault(DefaultProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// A null value leaves the element without text, which ReadBoolDefaultSize turns back into null.
  /// </summary>
  public static void WriteBoolDefaultSize(bool? value, DefaultSizeProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolDefaultSize(DefaultSizeProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Writes "True" or "False" for a NoThreeDProperty element.
  /// </summary>
  public static void WriteBoolNoThreeD(bool? value, NoThreeDProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolNoThreeD(NoThreeDProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Same scheme as WriteBoolNoThreeD, for the NoThreeD2Property element.
  /// </summary>
  public static void WriteBoolNoThreeD2(bool? value, NoThreeD2Property element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolNoThreeD2(NoThreeD2Property element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteBoolDisabled(bool? value, DisabledProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolDisabled(DisabledProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteBoolDismiss(bool? value, DismissProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolDismiss(DismissProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// int.ToString uses the current culture, which decides the negative sign; for example -3 is
  /// written as "-3" under the invariant culture.
  /// </summary>
  public static void WriteIntDropLines(int? value, DropLinesProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  /// <summary>
  /// int.Parse with the default Integer style accepts a leading sign and surrounding white space,
  /// so " -3 " reads as -3. Empty text gives null before parsing.
  /// </summary>
  public static void ReadIntDropLines(DropLinesProperty element, out int? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = int.Parse(element.Text());
    }
  }

  /// <summary>
  /// Three fixed names; any other value writes no text. ReadDropStyle accepts the names in any
  /// case, so "comboedit" reads as Level3Option.b.
  /// </summary>
  public static void WriteDropStyle(Level3Option? value, DropStyleProperty element) {
    if (value.HasValue) {
      switch (value.Value) {
        case Level3Option.b:
          element.SetText("ComboEdit");
          break;
        case Level3Option.a:
          element.SetText("Combo");
          break;
        case Level3Option.c:
          element.SetText("Simple");
          break;
      }
    }
  }

  /// <summary>
  /// "Combo" is tested before "ComboEdit", but because each comparison covers the whole string,
  /// "ComboEdit" is never taken for "Combo". Unknown text gives null.
  /// </summary>
  public static void ReadDropStyle(DropStyleProperty element, out Level3Option? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      if (string.Compare("Combo", element.Text(), true) == 0) {
        value = Level3Option.a;
        return;
      }
      if (string.Compare("ComboEdit", element.Text(), true) == 0) {
        value = Level3Option.b;
        return;
      }
      if (string.Compare("Simple", element.Text(), true) == 0) {
        value = Level3Option.c;
      }
    }
  }

  public static void WriteBoolFirstButton(bool? value, FirstButtonProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolFirstButton(FirstButtonProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Only null is skipped, so an empty string is still passed to SetText, unlike WriteStringAnchor,
  /// which skips empty strings as well.
  /// </summary>
  public static void WriteStringFmlaGroup(string value, FmlaGroupProperty element) {
    if (value != null) {
      element.SetText(value);
    }
  }

  /// <summary>
  /// Any non-null text is kept, including empty text. Only a null Text() result gives a null value.
  /// </summary>
  public static void ReadStringFmlaGroup(FmlaGroupProperty element, out string value) {
    value = null;
    if (element.Text() != null) {
      value = element.Text();
    }
  }

  /// <summary>
  /// The Fmla* string writers all follow this rule: null writes nothing, and any other string, even
  /// an empty one, is set as the text.
  /// </summary>
  public static void WriteStringFmlaLink(string value, FmlaLinkProperty element) {
    if (value != null) {
      element.SetText(value);
    }
  }

  /// <summary>
  /// Keeps any non-null text as it is, empty included.
  /// </summary>
  public static void ReadStringFmlaLink(FmlaLinkProperty element, out string value) {
    value = null;
    if (element.Text() != null) {
      value = element.Text();
    }
  }

  public static void WriteStringFmlaMacro(string value, FmlaMacroProperty element) {
    if (value != null) {
      element.SetText(value);
    }
  }

  public static void ReadStringFmlaMacro(FmlaMacroProperty element, out string value) {
    value = null;
    if (element.Text() != null) {
      value = element.Text();
    }
  }

  public static void WriteStringFmlaPict(string value, FmlaPictProperty element) {
    if (value != null) {
      element.SetText(value);
    }
  }

  public static void ReadStringFmlaPict(FmlaPictProperty element, out string value) {
    value = null;
    if (element.Text() != null) {
      value = element.Text();
    }
  }

  public static void WriteStringFmlaRange(string value, FmlaRangeProperty element) {
    if (value != null) {
      element.SetText(value);
    }
  }

  public static void ReadStringFmlaRange(FmlaRangeProperty element, out string value) {
    value = null;
    if (element.Text() != null) {
      value = element.Text();
    }
  }

  public static void WriteStringFmlaTxbx(string value, FmlaTxbxProperty element) {
    if (value != null) {
      element.SetText(value);
    }
  }

  public static void ReadStringFmlaTxbx(FmlaTxbxProperty element, out string value) {
    value = null;
    if (element.Text() != null) {
      value = element.Text();
    }
  }

  public static void WriteBoolHelp(bool? value, HelpProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolHelp(HelpProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteBoolHoriz(bool? value, HorizProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolHoriz(HorizProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Each of the five members is written as its own name. ReadTextHAlign maps those names back
  /// regardless of case, so "center" reads as Center. A value outside the five writes no text.
  /// </summary>
  public static void WriteTextHAlign(TextHorizontalAlignmentType? value, TextHAlignProperty element) {
    if (value.HasValue) {
      switch (value.Value) {
        case TextHorizontalAlignmentType.Justify:
          element.SetText("Justify");
          break;
        case TextHorizontalAlignmentType.Left:
          element.SetText("Left");
          break;
        case TextHorizontalAlignmentType.Right:
          element.SetText("Right");
          break;
        case TextHorizontalAlignmentType.Distributed:
          element.SetText("Distributed");
          break;
        case TextHorizontalAlignmentType.Center:
          element.SetText("Center");
          break;
      }
    }
  }

  /// <summary>
  /// Whole-string comparisons in the order Left, Right, Justify, Distributed, Center, ignoring
  /// case. Unknown text gives null.
  /// </summary>
  public static void ReadTextHAlign(TextHAlignProperty element, out TextHorizontalAlignmentType? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      if (string.Compare("Left", element.Text(), true) == 0) {
        value = TextHorizontalAlignmentType.Left;
        return;
      }
      if (string.Compare("Right", element.Text(), true) == 0) {
        value = TextHorizontalAlignmentType.Right;
        return;
      }
      if (string.Compare("Justify", element.Text(), true) == 0) {
        value = TextHorizontalAlignmentType.Justify;
        return;
      }
      if (string.Compare("Distributed", element.Text(), true) == 0) {
        value = TextHorizontalAlignmentType.Distributed;
        return;
      }
      if (string.Compare("Center", element.Text(), true) == 0) {
        value = TextHorizontalAlignmentType.Center;
      }
    }
  }

  /// <summary>
  /// Writes the underlying integer using int.ToString under the current culture.
  /// </summary>
  public static void WriteVtEditType(Level52? value, VTEditProperty element) {
    if (value.HasValue) {
      element.SetText(((int)value.Value).ToString());
    }
  }

  /// <summary>
  /// Parses with int.Parse and then casts to the enum without checking, so "7" gives (Level52)7
  /// whether or not that value is named. Non-numeric text throws FormatException.
  /// </summary>
  public static void ReadVtEditType(VTEditProperty element, out Level52? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = (Level52)int.Parse(element.Text());
    }
  }

  public static void WriteBoolJustLastX(bool? value, JustLastXProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolJustLastX(JustLastXProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Only null is skipped, so an empty string is written. The reader below then turns that empty
  /// text back into null.
  /// </summary>
  public static void WriteStringLct(string value, LctProperty element) {
    if (value != null) {
      element.SetText(value);
    }
  }

  /// <summary>
  /// Unlike the Fmla* readers, empty text becomes null here.
  /// </summary>
  public static void ReadStringLct(LctProperty element, out string value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = element.Text();
    }
  }

  /// <summary>
  /// Writes any non-null string, empty included.
  /// </summary>
  public static void WriteStringListItem(string value, ListItemProperty element) {
    if (value != null) {
      element.SetText(value);
    }
  }

  /// <summary>
  /// Turns empty text into null, as ReadStringLct does.
  /// </summary>
  public static void ReadStringListItem(ListItemProperty element, out string value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = element.Text();
    }
  }

  public static void WriteBoolLocked(bool? value, LockedProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolLocked(LockedProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteBoolLockText(bool? value, LockTextProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolLockText(LockTextProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteBoolMapOcx(bool? value, MapOcxProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolMapOcx(MapOcxProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Writes the integer under the current culture.
  /// </summary>
  public static void WriteIntWidthMin(int? value, WidthMinProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  /// <summary>
  /// Only null text is skipped, so empty text reaches int.Parse, which throws FormatException for
  /// "". The Inc, Max, Min, Page, Val, Dx and Sel readers below behave the same way.
  /// </summary>
  public static void ReadIntWidthMin(WidthMinProperty element, out int? value) {
    value = null;
    if (element.Text() != null) {
      value = int.Parse(element.Text());
    }
  }

  public static void WriteBoolMoveWithCells(bool? value, MoveWithCellsProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolMoveWithCells(MoveWithCellsProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteBoolMultiLine(bool? value, MultiLineProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolMultiLine(MultiLineProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteStringMultiSel(string value, MultiSelProperty element) {
    if (value != null) {
      element.SetText(value);
    }
  }

  public static void ReadStringMultiSel(MultiSelProperty element, out string value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = element.Text();
    }
  }

  public static void WriteBoolPrintObject(bool? value, PrintObjectProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolPrintObject(PrintObjectProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteBoolRecalcAlways(bool? value, RecalcAlwaysProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolRecalcAlways(RecalcAlwaysProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteBoolSizeWithCells(bool? value, SizeWithCellsProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolSizeWithCells(SizeWithCellsProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteBoolRowHidden(bool? value, RowHiddenProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolRowHidden(RowHiddenProperty element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteStringScriptExtended(string value, ScriptExtendedProperty element) {
    if (value != null) {
      element.SetText(value);
    }
  }

  public static void ReadStringScriptExtended(ScriptExtendedProperty element, out string value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = element.Text();
    }
  }

  /// <summary>
  /// Writes the enum's underlying integer as text.
  /// </summary>
  public static void WriteScriptLanguage(Level4Alt? value, ScriptLanguageProperty element) {
    if (value.HasValue) {
      element.SetText(((int)value.Value).ToString());
    }
  }

  /// <summary>
  /// Parses an integer and casts it to Level4Alt without checking that it is defined.
  /// </summary>
  public static void ReadScriptLanguage(ScriptLanguageProperty element, out Level4Alt? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = (Level4Alt)int.Parse(element.Text());
    }
  }

  /// <summary>
  /// Writes the enum's underlying integer as text.
  /// </summary>
  public static void WriteScriptLocation(PairOption? value, ScriptLocationProperty element) {
    if (value.HasValue) {
      element.SetText(((int)value.Value).ToString());
    }
  }

  /// <summary>
  /// Parses an integer and casts it to PairOption without checking; text such as "left" throws
  /// FormatException.
  /// </summary>
  public static void ReadScriptLocation(ScriptLocationProperty element, out PairOption? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = (PairOption)int.Parse(element.Text());
    }
  }

  /// <summary>
  /// Writes any non-null string, empty included.
  /// </summary>
  public static void WriteStringScriptText(string value, ScriptTextProperty element) {
    if (value != null) {
      element.SetText(value);
    }
  }

  /// <summary>
  /// Empty text gives null, so an empty string written by WriteStringScriptText reads back as null.
  /// </summary>
  public static void ReadStringScriptText(ScriptTextProperty element, out string value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = element.Text();
    }
  }

  /// <summary>
  /// Writes the integer under the current culture.
  /// </summary>
  public static void WriteIntInc(int? value, IncProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  /// <summary>
  /// Only null text is skipped; non-numeric text throws FormatException from int.Parse.
  /// </summary>
  public static void ReadIntInc(IncProperty element, out int? value) {
    value = null;
    if (element.Text() != null) {
      value = int.Parse(element.Text());
    }
  }

  public static void WriteIntMax(int? value, MaxModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadIntMax(MaxModel element, out int? value) {
    value = null;
    if (element.Text() != null) {
      value = int.Parse(element.Text());
    }
  }

  public static void WriteIntMin(int? value, MinProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadIntMin(MinProperty element, out int? value) {
    value = null;
    if (element.Text() != null) {
      value = int.Parse(element.Text());
    }
  }

  public static void WriteIntPage(int? value, PageProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadIntPage(PageProperty element, out int? value) {
    value = null;
    if (element.Text() != null) {
      value = int.Parse(element.Text());
    }
  }

  public static void WriteIntVal(int? value, ValProperty element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadIntVal(ValProperty element, out int? value) {
    value = null;
    if (element.Text() != null) {
      value = int.Parse(element.Text());
    }
  }

  public static void WriteIntDx(int? value, DxModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadIntDx(DxModel element, out int? value) {
    value = null;
    if (element.Text() != null) {
      value = int.Parse(element.Text());
    }
  }

  /// <summary>
  /// Writes "True" or "False", or nothing for null.
  /// </summary>
  public static void WriteBoolSecretEdit(bool? value, SecretEditModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  /// <summary>
  /// Only a null Text() result is skipped. Empty text goes to bool.Parse, which throws
  /// FormatException for it.
  /// </summary>
  public static void ReadBoolSecretEdit(SecretEditModel element, out bool? value) {
    value = null;
    if (element.Text() != null) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteIntSel(int? value, SelModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadIntSel(SelModel element, out int? value) {
    value = null;
    if (element.Text() != null) {
      value = int.Parse(element.Text());
    }
  }

  /// <summary>
  /// Multiple is written as "Multi", not under its member name, while Extended and Single use their
  /// names. Any other value writes no text.
  /// </summary>
  public static void WriteSelType(SelectionType? value, SelTypeModel element) {
    if (value.HasValue) {
      switch (value.Value) {
        case SelectionType.Multiple:
          element.SetText("Multi");
          break;
        case SelectionType.Extended:
          element.SetText("Extended");
          break;
        case SelectionType.Single:
          element.SetText("Single");
          break;
      }
    }
  }

  /// <summary>
  /// "Multi" maps back to Multiple, so the text "Multiple" matches nothing and reads as null.
  /// Comparisons cover the whole string and ignore case.
  /// </summary>
  public static void ReadSelType(SelTypeModel element, out SelectionType? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      if (string.Compare("Extended", element.Text(), true) == 0) {
        value = SelectionType.Extended;
        return;
      }
      if (string.Compare("Multi", element.Text(), true) == 0) {
        value = SelectionType.Multiple;
        return;
      }
      if (string.Compare("Single", element.Text(), true) == 0) {
        value = SelectionType.Single;
      }
    }
  }

  public static void WriteBoolUiObj(bool? value, UiObjModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  /// <summary>
  /// Only a null Text() result is skipped. Empty or non-boolean text makes bool.Parse throw
  /// FormatException.
  /// </summary>
  public static void ReadBoolUiObj(UiObjModel element, out bool? value) {
    value = null;
    if (element.Text() != null) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteBoolValidIds(bool? value, ValidIdsModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolValidIds(ValidIdsModel element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  public static void WriteBoolVScroll(bool? value, VScrollModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  public static void ReadBoolVScroll(VScrollModel element, out bool? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      value = bool.Parse(element.Text());
    }
  }

  /// <summary>
  /// Five members, each written under its own name; any other value writes no text.
  /// </summary>
  public static void WriteTextVAlign(TextVerticalAlignmentType? value, TextVAlignModel element) {
    if (value.HasValue) {
      switch (value.Value) {
        case TextVerticalAlignmentType.Distributed:
          element.SetText("Distributed");
          break;
        case TextVerticalAlignmentType.Bottom:
          element.SetText("Bottom");
          break;
        case TextVerticalAlignmentType.Center:
          element.SetText("Center");
          break;
        case TextVerticalAlignmentType.Justify:
          element.SetText("Justify");
          break;
        case TextVerticalAlignmentType.Top:
          element.SetText("Top");
          break;
      }
    }
  }

  /// <summary>
  /// Whole-string, case-insensitive checks for the five names, so "top" reads as Top. Unknown text
  /// gives null.
  /// </summary>
  public static void ReadTextVAlign(TextVAlignModel element, out TextVerticalAlignmentType? value) {
    value = null;
    if (!string.IsNullOrEmpty(element.Text())) {
      if (string.Compare("Bottom", element.Text(), true) == 0) {
        value = TextVerticalAlignmentType.Bottom;
        return;
      }
      if (string.Compare("Center", element.Text(), true) == 0) {
        value = TextVerticalAlignmentType.Center;
        return;
      }
      if (string.Compare("Distributed", element.Text(), true) == 0) {
        value = TextVerticalAlignmentType.Distributed;
        return;
      }
      if (string.Compare("Justify", element.Text(), true) == 0) {
        value = TextVerticalAlignmentType.Justify;
        return;
      }
      if (string.Compare("Top", element.Text(), true) == 0) {
        value = TextVerticalAlignmentType.Top;
      }
    }
  }

  /// <summary>
  /// Writes "True" or "False". Both are among the four strings ReadBoolVisible accepts.
  /// </summary>
  public static void WriteBoolVisible(bool? value, VisibleModel element) {
    if (value.HasValue) {
      element.SetText(value.Value.ToString());
    }
  }

  /// <summary>
  /// Unlike the other boolean readers, this one never throws. It matches four exact, case-sensitive
  /// strings and leaves null for anything else, so "true", "1" and "" all read as null.
  /// </summary>
  public static void ReadBoolVisible(VisibleModel element, out bool? value) {
    value = null;
    string text = element.Text();
    if (text != null) {
      switch (text) {
        case "f":
        case "False":
          value = false;
          break;
        case "t":
        case "True":
          value = true;
          break;
      }
    }
  }
}
