/*
 * Turns signature vector text into a JPEG file. The text is a header "maxX,maxY,count" followed by
 * ";"-separated points "x,y,pressure,time". ParseVectorData checks the header and collects the
 * points, VectorConversion draws lines between consecutive points on a white bitmap of the header
 * size, and SaveAsJpeg writes the file. Each step returns a SignatureToJpeg code, and the first
 * failing code is what VectorFileToJpeg returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using UtilsLib;

namespace AlvaVo
{ 
    public class VectorSignatureToJpeg
    {
        private readonly List<CVectorPoint> _pointsList = new List<CVectorPoint>();
        private List<CVectorPoint> Points { get { return _pointsList; } }
        /// <summary>
        /// This field is static, so every instance shares the target file name.
        /// </summary>
        private static string _signatureJpegFilename;
        public class CVectorPoint
        {
            public int X { get; set; }
            public int Y { get; set; }
            public uint Pressure { get; set; }
            public int Time { get; set; }
        }

        private int _maxX;
        private int MaxX { get { return _maxX; } set { _maxX = value; } }
        private int _maxY;
        private int MaxY { get { return _maxY; } set { _maxY = value; } }
        private int _numberOfPoints;
        public int NumberOfPoints { get { return _numberOfPoints; } set { _numberOfPoints = value; } }
        private int _numberOfFinalPoints;
        /// <summary>
        /// Counts the points actually kept, which can be fewer than the header count because bad
        /// points are skipped.
        /// </summary>
        public int FinalNumberOfPoints { get { return _numberOfFinalPoints; } set { _numberOfFinalPoints = value; } }

        private string _vectorFileData;
        private string VectorFileData { get { return _vectorFileData; } set { _vectorFileData = value; } }
        
        public enum SignatureToJpeg
        {
            Ok = 0,
            ErrVectorDataIsEmpty = 21002,
            ErrNoVectorPointsInVectorData = 21003,
            ErrInvalidHeaderOfVectorData = 21004,
            ErrMaximumXResolutionOfSignatureIsInvalid = 21005,
            ErrMaximumYResolutionOfSignatureIsInvalid = 21006,
            ErrInvalidNumberOfPointsInVectorDataHeader = 21007,
            ErrInvalidPointInVectorData = 21008,
            ErrExceptionWhileSavingJpegFile = 21009
        }

        private SignatureToJpeg ParseVectorData()
        {
            if (string.IsNullOrEmpty(VectorFileData))
                return SignatureToJpeg.ErrVectorDataIsEmpty;
            var vectorDataSplitted = VectorFileData.Split(';');
            // Without a ";" there is only a header, so no points can follow.
            if (vectorDataSplitted.Length < 2)
                return SignatureToJpeg.ErrNoVectorPointsInVectorData;
            var headerSplitted = vectorDataSplitted[0].Split(',');
            var retVal = ParseVectorDataHeader(headerSplitted);
            if (retVal != SignatureToJpeg.Ok)
                return retVal;
            if (retVal == SignatureToJpeg.Ok)
            {
                FinalNumberOfPoints = 0;
                // Bad points are skipped rather than failing the parse. This covers points with
                // fewer than four fields, such as the empty piece after a trailing ";", and points
                // with a field that does not convert, such as "-5".
                for (var i = 1; i <= vectorDataSplitted.Length - 1; i++)
                {
                    var pointSplitted = vectorDataSplitted[i].Split(',');
                    retVal = PointSanityTests(pointSplitted);
                    if (retVal == SignatureToJpeg.Ok)
                    {
                        var cVectorPoint = new CVectorPoint();
                        try
                        {
                            cVectorPoint.X = (int)Convert.ToUInt32(pointSplitted[0]);
                            cVectorPoint.Y = (int)Convert.ToUInt32(pointSplitted[1]);
                            cVectorPoint.Pressure = Convert.ToUInt32(pointSplitted[2]);
                            cVectorPoint.Time = (int)Convert.ToUInt32(pointSplitted[3]);
                        }
                        catch
                        {
                            continue;
                        }
                        Points.Add(cVectorPoint);
                        FinalNumberOfPoints++;
                    }
                }
            }
            // Ok is returned even when every point was skipped; the result is then a blank white
            // image.
            return SignatureToJpeg.Ok;
        }

        private SignatureToJpeg PointSanityTests(string[] point)
        {
            // A GetUpperBound(0) below 3 means fewer than four fields; extra fields are accepted
            // and ignored.
            return point.GetUpperBound(0) < 3 ? SignatureToJpeg.ErrInvalidPointInVectorData : SignatureToJpeg.Ok;
        }

        private SignatureToJpeg ParseVectorDataHeader(string[] header)
        {
            try
            {
                // Fewer than three header fields, or a non-numeric field that makes Convert throw,
                // both end in ErrInvalidHeaderOfVectorData.
                if (header.Length > 2)
                {
                    MaxX = Convert.ToInt32(header[0]);
                    MaxY = Convert.ToInt32(header[1]);
                    if (MaxX < 1)
                        return SignatureToJpeg.ErrMaximumXResolutionOfSignatureIsInvalid;
                    if (MaxY < 1)
                        return SignatureToJpeg.ErrMaximumYResolutionOfSignatureIsInvalid;
                    NumberOfPoints = Convert.ToInt32(header[2]);
                    // Only the count's sign is checked; it is not compared with the number of
                    // points that follow.
                    return (NumberOfPoints < 1 ? SignatureToJpeg.ErrInvalidNumberOfPointsInVectorDataHeader : SignatureToJpeg.Ok);
                }
            }
            catch
            {
                // ignored
            }
            return SignatureToJpeg.ErrInvalidHeaderOfVectorData;
        }

        public SignatureToJpeg VectorFileToJpeg(string signatureVectorBlockData, string signatureJpegFilename)
        {
            VectorFileData = signatureVectorBlockData;
            // An empty name selects the default Signature.jpg path from the config; any other
            // value is used as given.
            if (signatureJpegFilename == "") 
                _signatureJpegFilename = UtilsL.ConfigIniValue(UtilsL.ConfigIniType.DefaultFilesPath,"Signature.jpg");
            else
                _signatureJpegFilename = signatureJpegFilename;

            return VectorConversion();
        }

        private SignatureToJpeg VectorConversion()
        {
            var conversionResult = ParseVectorData();
            if (conversionResult == SignatureToJpeg.Ok)
            {
                try
                {
                    // The bitmap is exactly MaxX by MaxY. A size the Bitmap constructor rejects is
                    // caught below and reported as ErrExceptionWhileSavingJpegFile.
                    using (var image = new Bitmap(MaxX, MaxY))
                    {
                        BuildBitmapFromVector(image);
                        conversionResult = SaveAsJpeg(image);
                    }
                }
                catch
                {
                    conversionResult = SignatureToJpeg.ErrExceptionWhileSavingJpegFile;
                }
            }
            return conversionResult;
        }

        private void BuildBitmapFromVector(Bitmap image)
        {
            var graphic = Graphics.FromImage(image);
            Pen drawingPen = new Pen(Brushes.Black, 10);
            graphic.FillRectangle(Brushes.White, 0, 0, MaxX, MaxY);
            // Each segment joins a point to the next one, so n points give n-1 segments, and fewer
            // than two points draw nothing.
            for (var pIdx = 0; pIdx <= (Points.Count - 2); pIdx++)
            {
                var point1 = Points[pIdx];
                var point2 = Points[pIdx + 1];
                // Only the low 16 bits of the starting point's pressure are tested: 0x00010001
                // gives 1 and its segment is skipped, while 0x00010000 gives 0 and its segment is
                // drawn.
                var pressure = (int)(point1.Pressure & 0xFFFF);
                if (pressure != 1)
                    graphic.DrawLine(drawingPen, point1.X, point1.Y, point2.X, point2.Y);
            }
            drawingPen.Dispose();
            graphic.Dispose();
        }

        private SignatureToJpeg SaveAsJpeg(Bitmap image)
        {
            try
            {              
                // A non-empty result from MyFileDelete is treated as a failed delete, and the save
                // is not attempted.
                if (UtilsL.MyFileDelete(_signatureJpegFilename) != "")
                    return SignatureToJpeg.ErrExceptionWhileSavingJpegFile;
                image.Save(_signatureJpegFilename, ImageFormat.Jpeg);
                image.Dispose();
            }
            catch
            {
                return SignatureToJpeg.ErrExceptionWhileSavingJpegFile;
            }
            // Success also requires the file to exist after saving.
            return File.Exists(_signatureJpegFilename) ? SignatureToJpeg.Ok : SignatureToJpeg.ErrExceptionWhileSavingJpegFile;
        }
    }
}
