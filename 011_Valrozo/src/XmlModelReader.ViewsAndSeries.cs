using System.Xml;

// Readers of XmlModelReader that no piece held. The element and attribute names are the product's hidden strings.
internal partial class XmlModelReader
{
	/// <summary>Reads the text of a reference element (a formula of series values, categories or a title).</summary>
	private static string ReadReferenceText(XmlReader reader)
	{
		return reader.ReadElementContentAsString();
	}

	/// <summary>
	/// Reads the 3-D view of a chart (rotation, elevation, height and depth in percent, right-angled axes and
	/// perspective) into a CHART3D record.
	/// </summary>
	private ServoConfig ReadValue(XmlReader reader, ChartSeries series)
	{
		const int key = 28;
		ServoConfig view = (ServoConfig)RecordFactory2.Create((RecordKind2)ChartKindNames.Chart3DId);
		view.SetSmooth(true);
		if (reader.IsEmptyElement)
		{
			reader.Read();
			return view;
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Skip();
				continue;
			}
			string name = reader.LocalName;
			if (name == Module.Decode("", key))
				view.SetTilt((short)XmlHelper.ReadIntElement(reader));
			else if (name == Module.Decode("", key))
			{
				view.SetStepSize((ushort)XmlHelper.ReadIntElement(reader));
				view.SetSmooth(false);
			}
			else if (name == Module.Decode("", key))
				view.SetAngle((ushort)XmlHelper.ReadIntElement(reader));
			else if (name == Module.Decode("", key))
				view.SetSpeed((ushort)XmlHelper.ReadIntElement(reader));
			else if (name == Module.Decode("", key))
				view.SetHomed(!XmlHelper.ReadBoolElement(reader));
			else if (name == Module.Decode("", key))
				view.SetAcceleration((ushort)(XmlHelper.ReadIntElement(reader) / 2));
			else
				reader.Skip();
		}
		reader.Read();
		return view;
	}

	/// <summary>Sets a chart's 3-D view from the CHART3D record read, when the chart part had one.</summary>
	private static void WriteValue(ChartSeries series, ServoConfig view)
	{
		if (view == null)
			return;
		series.SetSeriesIndex(view.GetTilt());
		series.SetSmoothed(view.GetSmooth());
		if (!view.GetSmooth())
			series.SetSeriesSize(view.GetStepSize());
		series.SetStepCount(view.GetAngle());
		series.SetPointCount(view.GetSpeed());
		series.SetSignalEnabled(!view.GetHomed());
		series.SetSignalLevel(view.GetAcceleration());
	}

	/// <summary>Reads a series of a line chart group (also the series of a stock chart).</summary>
	private SeriesItem ReadTypedEntry(XmlReader reader, ChartSeries chart, RecordKind kind, ItemRegistry registry)
	{
		return this.ReadEntry(reader, chart, kind, registry);
	}

	/// <summary>
	/// Reads the print settings of a chart part into the chart's page setup: the header and footer texts, the page
	/// margins (in inches), the paper size and the orientation.
	/// </summary>
	private void ReadProperties(XmlReader reader, ChartSeries chart, ItemRegistry registry)
	{
		const int key = 33;
		PageSetup setup = chart.GetGridModel();
		if (reader.IsEmptyElement)
		{
			reader.Read();
			return;
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Skip();
				continue;
			}
			string name = reader.LocalName;
			if (name == Module.Decode("", key) && !reader.IsEmptyElement)
			{
				reader.Read();
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					if (reader.NodeType == XmlNodeType.Element && reader.LocalName == Module.Decode("", key))
						setup.SetHeaderText(reader.ReadElementContentAsString());
					else if (reader.NodeType == XmlNodeType.Element && reader.LocalName == Module.Decode("", key))
						setup.Text(reader.ReadElementContentAsString());
					else
						reader.Skip();
				}
				reader.Read();
			}
			else if (name == Module.Decode("", key))
			{
				if (reader.MoveToAttribute(Module.Decode("", key)))
					setup.SetLeftMargin(XmlConvert.ToDouble(reader.Value));
				if (reader.MoveToAttribute(Module.Decode("", key)))
					setup.SetRightMargin(XmlConvert.ToDouble(reader.Value));
				if (reader.MoveToAttribute(Module.Decode("", key)))
					setup.SetTopMargin(XmlConvert.ToDouble(reader.Value));
				if (reader.MoveToAttribute(Module.Decode("", key)))
					setup.SetBottomMargin(XmlConvert.ToDouble(reader.Value));
				reader.MoveToElement();
				reader.Skip();
			}
			else if (name == Module.Decode("", key))
			{
				if (reader.MoveToAttribute(Module.Decode("", key)))
					setup.Pen((PaperSizeKind)XmlConvert.ToInt32(reader.Value));
				if (reader.MoveToAttribute(Module.Decode("", key)))
					setup.Pen((Position2)BrushDecoder.a.a(reader.Value));
				reader.MoveToElement();
				reader.Skip();
			}
			else
				reader.Skip();
		}
		reader.Read();
	}

	/// <summary>Reads a legend entry: the series or point it stands for, whether it is deleted, and its text.</summary>
	private void ReadProperties(XmlReader reader, ChartShadow legend, XmlDocumentReader documentReader)
	{
		const int key = 32;
		ItemEntry entry = null;
		if (reader.IsEmptyElement)
		{
			reader.Read();
			return;
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Skip();
				continue;
			}
			string name = reader.LocalName;
			if (name == Module.Decode("", key))
			{
				int index = XmlHelper.ReadIntElement(reader);
				entry = legend.GetEntries().GetOrAdd(index);
				entry.a(index);
			}
			else if (entry != null && name == Module.Decode("", key))
				entry.a(XmlHelper.ReadBoolElement(reader));
			else if (entry != null && name == Module.Decode("", key))
				this.ReadBlock(reader, (IDocumentNode)entry.GetTextProperties(), documentReader);
			else
				reader.Skip();
		}
		reader.Read();
	}

	/// <summary>Reads a line chart group.</summary>
	private void ReadItemSet(XmlReader reader, ChartSeries chart, ItemRegistry registry, System.Collections.Generic.Dictionary<int, int> indexMap)
	{
		this.ReadFormulaCell(reader, chart, registry, indexMap);
	}

	/// <summary>Reads a 3-D line chart group.</summary>
	private void ReadItemGroup(XmlReader reader, ChartSeries chart, ItemRegistry registry, System.Collections.Generic.Dictionary<int, int> indexMap)
	{
		this.ReadFormulaGroup(reader, chart, registry, indexMap);
	}

	/// <summary>Reads the shape properties of a series.</summary>
	private void ReadSection(XmlReader reader, SeriesItem item, ItemRegistry registry)
	{
		this.ReadSection2(reader, item, registry);
	}

	/// <summary>Reads a series' marker (its symbol and size).</summary>
	private void ReadItemValues(XmlReader reader, SeriesItem item)
	{
		this.ReadAxisSettings(reader, item);
	}

	/// <summary>
	/// Reads a trendline of a series: its name, type, order or period, forecasts, intercept and whether the R-squared
	/// value and the equation show.
	/// </summary>
	private void ReadRecords(XmlReader reader, SeriesItem item, ItemRegistry registry)
	{
		const int key = 27;
		ParameterItem trendline = item.GetTrendlines().AddAtEnd();
		if (reader.IsEmptyElement)
		{
			reader.Read();
			return;
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Skip();
				continue;
			}
			string name = reader.LocalName;
			if (name == Module.Decode("", key))
			{
				trendline.DisplayName = reader.ReadElementContentAsString();
				trendline.IsAuto = false;
			}
			else if (name == Module.Decode("", key))
				trendline.Mode = (IValueNode)TypeRegistry.Instance.a(XmlHelper.ReadAttributeText(reader));
			else if (name == Module.Decode("", key) || name == Module.Decode("", key))
				trendline.Level = XmlHelper.ReadIntElement(reader);
			else if (name == Module.Decode("", key))
				trendline.Limit = XmlHelper.ReadDoubleElement(reader);
			else if (name == Module.Decode("", key))
				trendline.Value = XmlHelper.ReadDoubleElement(reader);
			else if (name == Module.Decode("", key))
			{
				trendline.Ratio = XmlHelper.ReadDoubleElement(reader);
				trendline.IsUndefined = false;
			}
			else if (name == Module.Decode("", key))
				trendline.Enabled = XmlHelper.ReadBoolElement(reader);
			else if (name == Module.Decode("", key))
				trendline.Locked = XmlHelper.ReadBoolElement(reader);
			else
				reader.Skip();
		}
		reader.Read();
	}

	/// <summary>Reads a shape guide: the value of its formula ("val n").</summary>
	private static object ReadScalar(XmlReader reader)
	{
		const int key = 24;
		int value = 0;
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			string formula = reader.Value;
			int space = formula.LastIndexOf(' ');
			value = XmlConvert.ToInt32(formula.Substring(space + 1));
		}
		reader.MoveToElement();
		reader.Skip();
		return value;
	}
}

/// <summary>The line, area and fill of a chart data format (<see cref="AttributeList2"/>) as the shape properties reader fills them.</summary>
internal class ItemWrapper2 : ResolvedServices
{
	internal ItemWrapper2(AttributeList2 attributes)
		: base(attributes.GetStyle(), attributes.b6(), attributes.q() as IFillHost)
	{
	}
}
