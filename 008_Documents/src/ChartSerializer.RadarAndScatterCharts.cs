/*
 * Converts radar and scatter chart models to and from their chart XML elements, and adds small
 * helpers for scalar chart values. Each Read method walks an element's children, dispatches on the
 * local name and fills a model object; nested parts get a new model object that is handed to the
 * matching Read helper, and names not listed are ignored. Each Write method checks model
 * properties in a fixed sequence and, for each one that is set, creates an element, passes it to
 * the parent's a method and fills it through a Write helper. Read methods add to collections on
 * the model they are given, so those collections must exist beforehand. Readers pass a
 * PictureProvider down to nested readers, and writers pass a WriteContext.
 */
using Valrozo.Documents.Archives;
using Valrozo.Documents.Drawing;
using Valrozo.Documents.Drawing.Charts;
using System;

internal partial class ChartSerializer
{

	/// <summary>
	/// Fills chart from the children of element in document order. A repeated dLbls replaces the
	/// earlier DataLabels object, while each ser and each valued axId is appended, so two ser
	/// children give two entries in Serieses in their original order. chart.Serieses and
	/// chart.AxisIds must already be collections.
	/// </summary>
	public static void ReadRadarChart(RadarChartElement element, RadarChart chart, PictureProvider provider)
	{
		foreach (XmlNode child in element.ChildNodeArray())
		{
			string str;
			// Children whose local name is null are skipped before they reach the switch.
			if ((str = child.ElementLocalName()) != null)
			{
				switch (str)
				{
					case "dLbls":
					{
						chart.DataLabels = new DataLabels();
						ReadDataLabels((DataLabelsElement2)child, chart.DataLabels, provider);
						continue;
					}
					case "ser":
					{
						RadarChartSeries radarChartSeries = new RadarChartSeries();
						ReadRadarSeries((RadarSeriesElement)child, radarChartSeries, provider);
						chart.Serieses.Add(radarChartSeries);
						continue;
					}
					case "axId":
					{
						// Only an axis id that was actually read is kept; a child that yields null
						// adds nothing to AxisIds.
						ReadAxisId((AxisIdElement)child, out int? axisId);
						if (!axisId.HasValue || !axisId.HasValue)
						{
							continue;
						}
						chart.AxisIds.Add(axisId.Value);
						continue;
					}
					case "radarStyle":
					{
						// Unlike axId, a null result is still assigned here, so an empty
						// radarStyle that comes later overwrites an earlier RadarStyle with null.
						ReadRadarStyle((RadarStyleElement)child, out RadarStyleType? radarStyle);
						chart.RadarStyle = radarStyle;
						continue;
					}
					case "varyColors":
					{
						ReadFlag((VaryColorsElement)child, out bool? varyColors);
						chart.VaryColors = varyColors;
						continue;
					}
					default:
					{
						continue;
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds the children of a radar series element from series. Only the parts that are set are
	/// written, and the checks run in the sequence below whatever order the model was filled in, so
	/// a series with only Values and Smooth gets just those two elements.
	/// </summary>
	public static void WriteRadarSeries(RadarChartSeries series, RadarSeriesElement element, WriteContext context)
	{
		int? index = series.Index;
		if (index.HasValue)
		{
			SeriesIndexElement indexElement = new SeriesIndexElement();
			element.a(new XmlNode[] { indexElement });
			WriteIndex(series.Index, indexElement);
		}

		if (series.Order.HasValue)
		{
			SeriesOrderElement orderElement = new SeriesOrderElement();
			element.a(new XmlNode[] { orderElement });
			WriteSeriesIndex(series.Order, orderElement);
		}

		if (series.SeriesText != null)
		{
			SeriesTextElement textElement = new SeriesTextElement();
			element.a(new XmlNode[] { textElement });
			WriteSeriesText(series.SeriesText, textElement);
		}

		if (series.ChartShapeProperties != null)
		{
			ShapePropertiesElement shapeElement = new ShapePropertiesElement();
			element.a(new XmlNode[] { shapeElement });
			WriteShapeProperties(series.ChartShapeProperties, shapeElement, context);
		}

		if (series.Marker != null)
		{
			MarkerElement2 markerElement = new MarkerElement2();
			element.a(new XmlNode[] { markerElement });
			WriteMarker(series.Marker, markerElement, context);
		}

		// A null DataPoints list writes nothing, and so does an empty one, because the loop has no
		// items; otherwise each point gets its own element.
		if (series.DataPoints != null)
		{
			foreach (DataPoint dataPoint in series.DataPoints)
			{
				DataPointElement dataPointElement = new DataPointElement();
				element.a(new XmlNode[] { dataPointElement });
				WriteDataPoint(dataPoint, dataPointElement, context);
			}
		}

		if (series.DataLabels != null)
		{
			DataLabelsElement2 dataLabelsElement = new DataLabelsElement2();
			element.a(new XmlNode[] { dataLabelsElement });
			WriteDataLabels(series.DataLabels, dataLabelsElement, context);
		}

		if (series.CategoryAxisData != null)
		{
			CategoryAxisDataElement categoryElement = new CategoryAxisDataElement();
			element.a(new XmlNode[] { categoryElement });
			WriteAxisDataSource(series.CategoryAxisData, categoryElement);
		}

		if (series.Values != null)
		{
			ValuesElement valuesElement = new ValuesElement();
			element.a(new XmlNode[] { valuesElement });
			WriteNumberDataSource(series.Values, valuesElement);
		}

		if (series.Smooth.HasValue)
		{
			SmoothElement smoothElement = new SmoothElement();
			element.a(new XmlNode[] { smoothElement });
			WriteBoolValue(series.Smooth, smoothElement);
		}

		if (series.PictureOptions != null)
		{
			PictureOptionsElement pictureOptionsElement = new PictureOptionsElement();
			element.a(new XmlNode[] { pictureOptionsElement });
			WritePictureOptions(series.PictureOptions, pictureOptionsElement);
		}

		if (series.Bubble3D.HasValue)
		{
			Bubble3DElement bubble3DElement = new Bubble3DElement();
			element.a(new XmlNode[] { bubble3DElement });
			WriteBubble3D(series.Bubble3D, bubble3DElement);
		}
	}

	/// <summary>
	/// Counterpart of WriteRadarSeries. Children are matched by local name, so their order in the
	/// XML does not matter, except that a later duplicate of a single-valued part overwrites the
	/// earlier one. dPt children are appended to series.DataPoints, which must already exist.
	/// </summary>
	public static void ReadRadarSeries(RadarSeriesElement element, RadarChartSeries series, PictureProvider provider)
	{
		foreach (XmlNode child in element.ChildNodeArray())
		{
			// A null local name matches no case, so such a child is ignored, as is any name not
			// listed.
			string str = child.ElementLocalName();
			switch (str)
			{
				case "smooth":
				{
					ReadBoolValue((SmoothElement)child, out bool? smooth);
					series.Smooth = smooth;
					break;
				}
				case "bubble3D":
				{
					ReadBubble3D((Bubble3DElement)child, out bool? bubble3D);
					series.Bubble3D = bubble3D;
					break;
				}
				case "dPt":
				{
					DataPoint dataPoint = new DataPoint();
					ReadDataPoint((DataPointElement)child, dataPoint, provider);
					series.DataPoints.Add(dataPoint);
					break;
				}
				case "dLbls":
				{
					series.DataLabels = new DataLabels();
					ReadDataLabels((DataLabelsElement2)child, series.DataLabels, provider);
					break;
				}
				case "cat":
				{
					series.CategoryAxisData = new AxisDataSource();
					ReadAxisDataSource((CategoryAxisDataElement)child, series.CategoryAxisData);
					break;
				}
				case "val":
				{
					// The values are read into a temporary NumberDataSource and only its reference
					// formula is kept; when that source has no NumberReference, Values becomes
					// null.
					NumberDataSource numberDataSource = new NumberDataSource();
					ReadNumberDataSource((ValuesElement)child, numberDataSource);
					series.Values = numberDataSource.NumberReference != null ? numberDataSource.NumberReference.Formula : null;
					break;
				}
				case "spPr":
				{
					series.ChartShapeProperties = new ShapeProperties();
					ReadShapeProperties((ShapePropertiesElement)child, series.ChartShapeProperties, provider);
					break;
				}
				case "idx":
				{
					ReadIndex((SeriesIndexElement)child, out int? index);
					series.Index = index;
					break;
				}
				case "marker":
				{
					series.Marker = new Marker();
					ReadMarker((MarkerElement2)child, series.Marker, provider);
					break;
				}
				case "order":
				{
					ReadSeriesIndex((SeriesOrderElement)child, out int? order);
					series.Order = order;
					break;
				}
				case "pictureOptions":
				{
					series.PictureOptions = new PictureOptions();
					ReadPictureOptions((PictureOptionsElement)child, series.PictureOptions);
					break;
				}
				case "tx":
				{
					series.SeriesText = new SeriesText();
					ReadSeriesText((SeriesTextElement)child, series.SeriesText);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Writes nothing when value is null, leaving element untouched.
	/// </summary>
	public static void WriteRadarStyle(RadarStyleType? value, RadarStyleElement element)
	{
		if (value.HasValue)
		{
			element.a(EnumConverter<MarkerStyle>.b((MarkerStyle)value.Value));
		}
	}

	/// <summary>
	/// value starts as null so the out parameter is assigned on every path. It is only set when
	/// element.a() returns something and HasValueCore reports a value, and the enum then comes from
	/// a numeric cast of what the element holds.
	/// </summary>
	public static void ReadRadarStyle(RadarStyleElement element, out RadarStyleType? value)
	{
		value = null;
		if (element.a() != null && element.a().HasValueCore())
		{
			value = new RadarStyleType?((RadarStyleType)element.a().a());
		}
	}

	/// <summary>
	/// Copies only when the source gives a non-null result; otherwise target is left as it was.
	/// </summary>
	public static void WriteTextValue(NameContainer source, ChartBase target)
	{
		if (source.a() != null)
		{
			target.a(StringValue.a(source.a()));
		}
	}

	/// <summary>
	/// Leaves target unchanged unless the source holds a value.
	/// </summary>
	public static void ReadTextValue(ChartBase source, NameContainer target)
	{
		if (source.a() != null && source.a().HasValueCore())
		{
			target.a(source.a().a());
		}
	}

	/// <summary>
	/// The cast to TextBodyBase makes overload resolution pick the base-typed WriteTextBody.
	/// Without it this call would choose this same method and recurse until the stack overflows.
	/// </summary>
	public static void WriteTextBody(TextBody textBody, TextBodyElement element, WriteContext context)
	{
		WriteTextBody(textBody, (TextBodyBase)element, context);
	}

	/// <summary>
	/// The cast serves the same purpose here: it routes the call to the base-typed reader instead
	/// of back into this method.
	/// </summary>
	public static void ReadTextBody(TextBodyElement element, TextBody textBody, PictureProvider provider)
	{
		ReadTextBody((TextBodyBase)element, textBody, provider);
	}

	/// <summary>
	/// Unlike the SByte and UShort writers, a null value is still passed on as null rather than the
	/// call being skipped.
	/// </summary>
	public static void WriteBooleanElement(bool? value, BooleanElement element)
	{
		element.a(value.HasValue ? BoolValue.a(value.Value) : null);
	}

	public static void ReadBooleanElement(BooleanElement element, out bool? value)
	{
		value = null;
		if (element.a() != null && element.a().HasValueCore())
		{
			value = new bool?(element.a().a());
		}
	}

	/// <summary>
	/// The int is narrowed to sbyte. Values from -128 to 127 pass through unchanged, while in an
	/// unchecked context an out-of-range value wraps, so 200 would be written as -56.
	/// </summary>
	public static void WriteSByteElement(int? value, RotationXElement element)
	{
		if (value.HasValue)
		{
			element.a(SByteConverter.a((sbyte)value.Value));
		}
	}

	/// <summary>
	/// Widens the stored value back to an int, or leaves null when the element holds none.
	/// </summary>
	public static void ReadSByteElement(RotationXElement element, out int? value)
	{
		value = null;
		if (element.a() != null && element.a().HasValueCore())
		{
			value = new int?(element.a().a());
		}
	}

	/// <summary>
	/// Narrowed to ushort: 0 to 65535 are kept, while in an unchecked context -1 becomes 65535 and
	/// 70000 becomes 4464.
	/// </summary>
	public static void WriteUShortValue(int? value, RotationYElement element)
	{
		if (value.HasValue)
		{
			element.a(UShortConverter.a((ushort)value.Value));
		}
	}

	public static void ReadUShortValue(RotationYElement element, out int? value)
	{
		value = null;
		if (element.a() != null && element.a().HasValueCore())
		{
			value = new int?(element.a().a());
		}
	}

	/// <summary>
	/// Follows the WriteBooleanElement pattern for a different element type, so null is passed on
	/// rather than skipped.
	/// </summary>
	public static void WriteBooleanValue(bool? value, BooleanValueElement element)
	{
		element.a(value.HasValue ? BoolValue.a(value.Value) : null);
	}

	public static void ReadBooleanValue(BooleanValueElement element, out bool? value)
	{
		value = null;
		if (element.a() != null && element.a().HasValueCore())
		{
			value = new bool?(element.a().a());
		}
	}

	/// <summary>
	/// Writes only the scaling values that are set, in the sequence logBase, orientation, max, min.
	/// A Scaling with nothing set leaves element without children.
	/// </summary>
	public static void WriteScaling(Scaling scaling, ScalingElement element)
	{
		if (scaling.LogBase.HasValue)
		{
			DoubleValueAttribute logBaseElement = new DoubleValueAttribute();
			element.a(new XmlNode[] { logBaseElement });
			WriteNullableDouble(scaling.LogBase, logBaseElement);
		}

		if (scaling.Orientation.HasValue)
		{
			OrientationElement orientationElement = new OrientationElement();
			element.a(new XmlNode[] { orientationElement });
			WriteOrientation(scaling.Orientation, orientationElement);
		}

		if (scaling.MaxAxisValue.HasValue)
		{
			DoubleLeaf maxElement = new DoubleLeaf();
			element.a(new XmlNode[] { maxElement });
			WriteDoubleLeaf(scaling.MaxAxisValue, maxElement);
		}

		if (scaling.MinAxisValue.HasValue)
		{
			DoubleField minElement = new DoubleField();
			element.a(new XmlNode[] { minElement });
			WriteDoubleField(scaling.MinAxisValue, minElement);
		}
	}

	/// <summary>
	/// Matches children by local name, so their order is free; a repeated name overwrites the
	/// earlier value and names not listed are skipped.
	/// </summary>
	public static void ReadScaling(ScalingElement element, Scaling scaling)
	{
		foreach (XmlNode child in element.ChildNodeArray())
		{
			string str;
			if ((str = child.ElementLocalName()) != null)
			{
				switch (str)
				{
					case "logBase":
					{
						ReadNullableDouble((DoubleValueAttribute)child, out double? logBase);
						scaling.LogBase = logBase;
						continue;
					}
					case "max":
					{
						ReadDoubleLeaf((DoubleLeaf)child, out double? max);
						scaling.MaxAxisValue = max;
						continue;
					}
					case "min":
					{
						ReadDoubleField((DoubleField)child, out double? min);
						scaling.MinAxisValue = min;
						continue;
					}
					case "orientation":
					{
						ReadOrientation((OrientationElement)child, out OrientationType? orientation);
						scaling.Orientation = orientation;
						continue;
					}
					default:
					{
						continue;
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes the style, the colour flag, one ser element per series, the data labels and the axis
	/// ids. Series index and order are decided for the chart as a whole: if even one series lacks
	/// Index, or Order, every series gets a positional value for it.
	/// </summary>
	public static void WriteScatterChart(ScatterChart chart, ScatterChartElement element, WriteContext context)
	{
		if (chart.ScatterStyle.HasValue)
		{
			ScatterStyleElement scatterStyleElement = new ScatterStyleElement();
			element.a(new XmlNode[] { scatterStyleElement });
			WriteScatterStyle(chart.ScatterStyle, scatterStyleElement);
		}

		if (chart.VaryColors.HasValue)
		{
			VaryColorsElement varyColorsElement = new VaryColorsElement();
			element.a(new XmlNode[] { varyColorsElement });
			WriteFlag(chart.VaryColors, varyColorsElement);
		}

		if (chart.Serieses != null)
		{
			bool indexMissing = false;
			bool orderMissing = false;
			// Every series is scanned before any is written, because the positional decision also
			// covers series that come before the one lacking a value.
			for (int i = 0; i < chart.Serieses.Count; i++)
			{
				int? index = chart.Serieses[i].Index;
				if ((!index.HasValue ? true : !chart.Serieses[i].Index.HasValue))
				{
					indexMissing = true;
				}

				int? order = chart.Serieses[i].Order;
				if ((!order.HasValue ? true : !chart.Serieses[i].Order.HasValue))
				{
					orderMissing = true;
				}
			}

			for (int j = 0; j < chart.Serieses.Count; j++)
			{
				ScatterSeriesNode seriesElement = new ScatterSeriesNode();
				element.a(new XmlNode[] { seriesElement });
				WriteScatterSeries(chart.Serieses[j], seriesElement, context);
				// The positional value is the series' place in Serieses, counting from 0. With
				// three series where only the second has no Index, the three get 0, 1 and 2. It is
				// set after WriteScatterSeries has already filled seriesElement.
				if (indexMissing)
				{
					SeriesIndexElement indexElement = new SeriesIndexElement();
					// j counts up from 0 and stays below Count, so the cast to uint never sees a
					// negative number.
					indexElement.a(new UIntValue((uint)j));
					seriesElement.SetChild(indexElement);
				}

				// Order is decided separately from Index, so a chart can get positional order
				// values while keeping its own index values.
				if (orderMissing)
				{
					SeriesOrderElement orderElement = new SeriesOrderElement();
					orderElement.a(new UIntValue((uint)j));
					seriesElement.SetChild(orderElement);
				}
			}
		}

		if (chart.DataLabels != null)
		{
			DataLabelsElement2 dataLabelsElement = new DataLabelsElement2();
			element.a(new XmlNode[] { dataLabelsElement });
			WriteDataLabels(chart.DataLabels, dataLabelsElement, context);
		}

		// Each id becomes its own element, in list order.
		if (chart.AxisIds != null)
		{
			foreach (int axisId in chart.AxisIds)
			{
				AxisIdElement axisIdElement = new AxisIdElement();
				element.a(new XmlNode[] { axisIdElement });
				WriteAxisId(new int?(axisId), axisIdElement);
			}
		}
	}

	/// <summary>
	/// Mirror of WriteScatterChart. Positional index and order values written earlier are read back
	/// as ordinary Index and Order on each series. chart.Serieses and chart.AxisIds must already be
	/// collections.
	/// </summary>
	public static void ReadScatterChart(ScatterChartElement element, ScatterChart chart, PictureProvider provider)
	{
		foreach (XmlNode child in element.ChildNodeArray())
		{
			string str;
			if ((str = child.ElementLocalName()) != null)
			{
				switch (str)
				{
					case "axId":
					{
						ReadAxisId((AxisIdElement)child, out int? axisId);
						// As in the radar reader, an axId that yields no value is dropped instead
						// of being added.
						if (!axisId.HasValue || !axisId.HasValue)
						{
							continue;
						}
						chart.AxisIds.Add(axisId.Value);
						continue;
					}
					case "dLbls":
					{
						chart.DataLabels = new DataLabels();
						ReadDataLabels((DataLabelsElement2)child, chart.DataLabels, provider);
						continue;
					}
					case "ser":
					{
						ScatterChartSeries scatterChartSeries = new ScatterChartSeries();
						ReadScatterSeries((ScatterSeriesNode)child, scatterChartSeries, provider);
						chart.Serieses.Add(scatterChartSeries);
						continue;
					}
					case "scatterStyle":
					{
						ReadScatterStyle((ScatterStyleElement)child, out ScatterStyleType? scatterStyle);
						chart.ScatterStyle = scatterStyle;
						continue;
					}
					case "varyColors":
					{
						ReadFlag((VaryColorsElement)child, out bool? varyColors);
						chart.VaryColors = varyColors;
						continue;
					}
					default:
					{
						continue;
					}
				}
			}
		}
	}

	/// <summary>
	/// Follows the same pattern as WriteRadarSeries, with trendlines and error bars added and X and
	/// Y values in place of categories and values. Trendlines, like DataPoints, produce one element
	/// per item, while ErrorBars produces a single element.
	/// </summary>
	public static void WriteScatterSeries(ScatterChartSeries series, ScatterSeriesNode element, WriteContext context)
	{
		int? index = series.Index;
		if (index.HasValue)
		{
			SeriesIndexElement indexElement = new SeriesIndexElement();
			element.a(new XmlNode[] { indexElement });
			WriteIndex(series.Index, indexElement);
		}

		if (series.Order.HasValue)
		{
			SeriesOrderElement orderElement = new SeriesOrderElement();
			element.a(new XmlNode[] { orderElement });
			WriteSeriesIndex(series.Order, orderElement);
		}

		if (series.SeriesText != null)
		{
			SeriesTextElement textElement = new SeriesTextElement();
			element.a(new XmlNode[] { textElement });
			WriteSeriesText(series.SeriesText, textElement);
		}

		if (series.ChartShapeProperties != null)
		{
			ShapePropertiesElement shapeElement = new ShapePropertiesElement();
			element.a(new XmlNode[] { shapeElement });
			WriteShapeProperties(series.ChartShapeProperties, shapeElement, context);
		}

		if (series.Marker != null)
		{
			MarkerElement2 markerElement = new MarkerElement2();
			element.a(new XmlNode[] { markerElement });
			WriteMarker(series.Marker, markerElement, context);
		}

		if (series.DataPoints != null)
		{
			foreach (DataPoint dataPoint in series.DataPoints)
			{
				DataPointElement dataPointElement = new DataPointElement();
				element.a(new XmlNode[] { dataPointElement });
				WriteDataPoint(dataPoint, dataPointElement, context);
			}
		}

		if (series.DataLabels != null)
		{
			DataLabelsElement2 dataLabelsElement = new DataLabelsElement2();
			element.a(new XmlNode[] { dataLabelsElement });
			WriteDataLabels(series.DataLabels, dataLabelsElement, context);
		}

		if (series.Trendlines != null)
		{
			foreach (Trendline trendline in series.Trendlines)
			{
				TrendlineElement trendlineElement = new TrendlineElement();
				element.a(new XmlNode[] { trendlineElement });
				WriteTrendline(trendline, trendlineElement, context);
			}
		}

		if (series.ErrorBars != null)
		{
			ErrorBarsElement errorBarsElement = new ErrorBarsElement();
			element.a(new XmlNode[] { errorBarsElement });
			WriteErrorBars(series.ErrorBars, errorBarsElement, context);
		}

		// X values are written as an axis data source, while Y values go through WriteTextSource.
		if (series.XValues != null)
		{
			XValuesElement xValuesElement = new XValuesElement();
			element.a(new XmlNode[] { xValuesElement });
			WriteAxisDataSource(series.XValues, xValuesElement);
		}

		if (series.YValues != null)
		{
			YValuesElement yValuesElement = new YValuesElement();
			element.a(new XmlNode[] { yValuesElement });
			WriteTextSource(series.YValues, yValuesElement);
		}

		if (series.Smooth.HasValue)
		{
			SmoothElement smoothElement = new SmoothElement();
			element.a(new XmlNode[] { smoothElement });
			WriteBoolValue(series.Smooth, smoothElement);
		}

		if (series.Bubble3D.HasValue)
		{
			Bubble3DElement bubble3DElement = new Bubble3DElement();
			element.a(new XmlNode[] { bubble3DElement });
			WriteBubble3D(series.Bubble3D, bubble3DElement);
		}
	}

	/// <summary>
	/// Dispatches on local name like ReadRadarSeries. dPt and trendline children are appended to
	/// series.DataPoints and series.Trendlines, which must already exist, while every other name
	/// replaces the previous value.
	/// </summary>
	public static void ReadScatterSeries(ScatterSeriesNode element, ScatterChartSeries series, PictureProvider provider)
	{
		foreach (XmlNode child in element.ChildNodeArray())
		{
			string str = child.ElementLocalName();
			switch (str)
			{
				case "smooth":
				{
					ReadBoolValue((SmoothElement)child, out bool? smooth);
					series.Smooth = smooth;
					break;
				}
				case "bubble3D":
				{
					ReadBubble3D((Bubble3DElement)child, out bool? bubble3D);
					series.Bubble3D = bubble3D;
					break;
				}
				case "errBars":
				{
					series.ErrorBars = new ErrorBars();
					ReadErrorBars((ErrorBarsElement)child, series.ErrorBars, provider);
					break;
				}
				case "dPt":
				{
					DataPoint dataPoint = new DataPoint();
					ReadDataPoint((DataPointElement)child, dataPoint, provider);
					series.DataPoints.Add(dataPoint);
					break;
				}
				case "dLbls":
				{
					series.DataLabels = new DataLabels();
					ReadDataLabels((DataLabelsElement2)child, series.DataLabels, provider);
					break;
				}
				case "trendline":
				{
					Trendline trendline = new Trendline();
					ReadTrendline((TrendlineElement)child, trendline, provider);
					series.Trendlines.Add(trendline);
					break;
				}
				case "yVal":
				{
					// Only the reference formula of yVal is kept; a yVal without a NumberReference
					// sets YValues to null.
					NumberDataSource numberDataSource = new NumberDataSource();
					ReadNumberDataSource((YValuesElement)child, numberDataSource);
					series.YValues = numberDataSource.NumberReference != null ? numberDataSource.NumberReference.Formula : null;
					break;
				}
				case "xVal":
				{
					series.XValues = new AxisDataSource();
					ReadAxisDataSource((XValuesElement)child, series.XValues);
					break;
				}
				case "spPr":
				{
					series.ChartShapeProperties = new ShapeProperties();
					ReadShapeProperties((ShapePropertiesElement)child, series.ChartShapeProperties, provider);
					break;
				}
				case "idx":
				{
					ReadIndex((SeriesIndexElement)child, out int? index);
					series.Index = index;
					break;
				}
				case "marker":
				{
					series.Marker = new Marker();
					ReadMarker((MarkerElement2)child, series.Marker, provider);
					break;
				}
				case "order":
				{
					ReadSeriesIndex((SeriesOrderElement)child, out int? order);
					series.Order = order;
					break;
				}
				case "tx":
				{
					series.SeriesText = new SeriesText();
					ReadSeriesText((SeriesTextElement)child, series.SeriesText);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Writes nothing when value is null.
	/// </summary>
	public static void WriteScatterStyle(ScatterStyleType? value, ScatterStyleElement element)
	{
		if (value.HasValue)
		{
			element.a(EnumConverter<LineChartStyle>.b((LineChartStyle)value.Value));
		}
	}

	/// <summary>
	/// Leaves value null unless the element reports a stored value, which is then cast to
	/// ScatterStyleType.
	/// </summary>
	public static void ReadScatterStyle(ScatterStyleElement element, out ScatterStyleType? value)
	{
		value = null;
		if (element.a() != null && element.a().HasValueCore())
		{
			value = new ScatterStyleType?((ScatterStyleType)element.a().a());
		}
	}

	/// <summary>
	/// Null is passed on as null rather than skipped, unlike the UShort writers.
	/// </summary>
	public static void WriteUnsignedIntElement(uint? value, UnsignedIntElement element)
	{
		element.a(value.HasValue ? UIntValue.a(value.Value) : null);
	}

	public static void ReadUnsignedIntElement(UnsignedIntElement element, out uint? value)
	{
		value = null;
		if (element.a() != null && element.a().HasValueCore())
		{
			value = new uint?(element.a().a());
		}
	}

	/// <summary>
	/// Uses the same narrowing as WriteUShortValue, so in an unchecked context -1 becomes 65535.
	/// </summary>
	public static void WriteUShortElement(int? value, SecondPieSizeElement element)
	{
		if (value.HasValue)
		{
			element.a(UShortConverter.a((ushort)value.Value));
		}
	}

	public static void ReadUShortElement(SecondPieSizeElement element, out int? value)
	{
		value = null;
		if (element.a() != null && element.a().HasValueCore())
		{
			value = new int?(element.a().a());
		}
	}

	/// <summary>
	/// Null is passed on as null.
	/// </summary>
	public static void WriteBooleanTag(bool? value, BooleanTagElement element)
	{
		element.a(value.HasValue ? BoolValue.a(value.Value) : null);
	}

	public static void ReadBooleanTag(BooleanTagElement element, out bool? value)
	{
		value = null;
		if (element.a() != null && element.a().HasValueCore())
		{
			value = new bool?(element.a().a());
		}
	}

	/// <summary>
	/// The string is handed to SetText as it is, with no check for null or empty text.
	/// </summary>
	public static void WriteTextHolder(string value, SeparatorElement element)
	{
		element.SetText(value);
	}

	public static void ReadTextHolder(SeparatorElement element, out string value)
	{
		value = element.Text();
	}
}
