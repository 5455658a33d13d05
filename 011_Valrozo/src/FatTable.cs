using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// Represents the sector allocation table together with its XBAT sectors.
/// </summary>
internal partial class FatTable
{

    #region Constants

    /// <summary>
    /// Contains the size of the XBAT section, in elements.
    /// </summary>
    internal const int HeaderDifatCount = 109;

    #endregion

    #region Fields

    /// <summary>
    /// Represents the XBAT list.
    /// </summary>
    private System.Collections.Generic.List<int> myXBAT;

    /// <summary>
    /// Contains the SAT array.
    /// </summary>
    private System.Collections.Generic.List<int> mySAT;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    public FatTable()
    {
        this.myXBAT = new List<int>();
        this.mySAT = new List<int>();
    }

    /// <summary>
    /// Initializes this instance by using data from the specified stream fragment.
    /// </summary>
    /// <param name="stream">The object that represents the source stream.</param>
    /// <param name="header">Represents the file header info.</param>
    public FatTable(System.IO.Stream stream, FileHeader2 header)
    {
        this.myXBAT = new System.Collections.Generic.List<int>();
        int sectorSize = header.SectorSize;
        long sectorsInStream = stream.Length / sectorSize;
        int xbatCount = (int)System.Math.Min((long)System.Math.Max(header.DifatSectorCount, 0), sectorsInStream);
        ushort shiftValue = header.SectorShift;
        int maxCount = FatTable.HeaderDifatCount + (xbatCount * ((sectorSize - 4) / 4));
        this.mySAT = new List<int>(maxCount);
        this.mySAT.AddRange(header.HeaderDifat);

        // Read XBAT
        if (xbatCount > 0)
        {
            int currentXbatIndex = header.FirstDifatSector;
            byte[] buffer = new byte[sectorSize];
            int[] tmp = new int[(sectorSize / 4) - 1];
            HashSet<int> visited = new HashSet<int>();
            int remaining = xbatCount;
            while (currentXbatIndex >= 0 && remaining > 0)
            {
                if (!visited.Add(currentXbatIndex))
                {
                    throw new InvalidCfbException();
                }
                remaining--;
                long offset = CompoundFile.SectorOffset(currentXbatIndex, shiftValue);
                this.myXBAT.Add(currentXbatIndex);
                stream.Position = offset;
                stream.Read(buffer, 0, sectorSize);
                System.Buffer.BlockCopy(buffer, 0, tmp, 0, sectorSize - 4);
                this.mySAT.AddRange(tmp);
                currentXbatIndex = System.BitConverter.ToInt32(buffer, sectorSize - 4);
            }
        }
    }

    #endregion

    #region Internals

    /// <summary>
    /// Appends the specified number of XBAT sectors allocated from the specified chain.
    /// </summary>
    /// <param name="count">The number of sectors to add.</param>
    /// <param name="chain">The chain to allocate sectors from.</param>
    private void AddDifatSectors(int count, SectorChain chain)
    {
        if (count < 0)
        {
            throw new System.ArgumentOutOfRangeException("count");
        }
        if (chain == null)
        {
            throw new System.ArgumentNullException("chain");
        }
        for (int i = 0; i < count; i++)
        {
            int sector = chain.Allocate(-4);
            this.myXBAT.Add(sector);
        }
    }

    /// <summary>
    /// Changes the number of XBAT sectors to the specified value.
    /// </summary>
    /// <param name="count">The required number of sectors.</param>
    /// <param name="chain">The chain to allocate or release sectors.</param>
    private void ResizeDifat(int count, SectorChain chain)
    {
        int currentCount = this.myXBAT.Count;
        if (currentCount == count)
        {
            return;
        }
        if (currentCount <= count)
        {
            this.AddDifatSectors(count - currentCount, chain);
        }
        else
        {
            this.RemoveDifatSectors(currentCount - count, chain);
        }
    }

    /// <summary>
    /// Reserves the XBAT sectors that are required to hold the specified number of SAT records.
    /// </summary>
    /// <param name="satCount">The number of SAT records.</param>
    /// <param name="chain">The chain to allocate or release sectors.</param>
    internal void WriteSectors(int satCount, SectorChain chain)
    {
        int extraCount = satCount - FatTable.HeaderDifatCount;
        if (extraCount > 0)
        {
            int required = (int)System.Math.Ceiling((double)(extraCount * 4) / (double)(chain.SectorSize - 4));
            this.ResizeDifat(required, chain);
        }
    }

    /// <summary>
    /// Writes SAT into the specified physical stream.
    /// </summary>
    /// <param name="stream">The stream to write to.</param>
    /// <param name="header">Represents the file header info.</param>
    internal void Save(System.IO.Stream stream, FileHeader2 header)
    {
        if (stream == null)
        {
            throw new System.ArgumentNullException("stream");
        }

        int satCount = this.mySAT.Count;
        int[] satArray = header.HeaderDifat;
        int currentSatIndex;

        // Fill BAT
        currentSatIndex = 0;
        while (currentSatIndex < satCount && currentSatIndex < FatTable.HeaderDifatCount)
        {
            satArray[currentSatIndex] = this.mySAT[currentSatIndex];
            currentSatIndex++;
        }
        while (currentSatIndex < FatTable.HeaderDifatCount)
        {
            // mark rest records as a free sector
            satArray[currentSatIndex] = -1;
            currentSatIndex++;
        }

        // check if we have XBAT
        if (this.myXBAT.Count > 0)
        {
            header.FirstDifatSector = this.myXBAT[0];
            header.DifatSectorCount = this.myXBAT.Count;
        }

        int sectorSize = header.SectorSize;
        byte[] buffer = new byte[sectorSize];
        int maxRecords = (sectorSize / 4) - 1;
        int xbatCount = this.myXBAT.Count;

        for (int xbatIndex = 0; xbatIndex < xbatCount; xbatIndex++)
        {
            long position = header.GetSectorPosition(this.myXBAT[xbatIndex]);
            int bufferOffset = 0;
            for (int j = 0; j < maxRecords; j++)
            {
                // copy data from SAT into buffer
                int value;
                if (currentSatIndex < satCount)
                {
                    value = this.mySAT[currentSatIndex];
                }
                else
                {
                    // if we have no more data inside SAT, just mark rest records as a free sector
                    value = -1;
                }
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, buffer, bufferOffset, 4);
                currentSatIndex++;
                bufferOffset += 4;
            }

            // link to the next XBAT sector or mark the end of chain
            int nextSector = (xbatIndex == xbatCount - 1) ? -2 : this.myXBAT[xbatIndex + 1];
            Buffer.BlockCopy(BitConverter.GetBytes(nextSector), 0, buffer, sectorSize - 4, 4);

            // write format
            stream.Position = position;
            stream.Write(buffer, 0, sectorSize);
        }
    }

    /// <summary>
    /// Returns the SAT table.
    /// </summary>
    public List<int> FatEntries
    {
        get { return this.mySAT; }
    }

    #endregion

}
