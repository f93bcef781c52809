/*
 * Holds the imaging settings behind a settings view: a matrix size as text such as "128*128", the
 * pan offsets as text and the zoom as a float. SetParams formats a NovelDetectorImaging record
 * into these properties, and GetParams parses them back into a record passed by ref. Each setter
 * except MatrixSource's raises a change notification through the base view model.
 */
using NovelSPECTAcqDefine;
using LanbeFen.MainParamCtrls.Utils.SeldaVia;
using LanbeFen.MainParamCtrls.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeFen.MainParamCtrls.Models
{
    /// <summary>
    /// 采集成像设置Model
    /// </summary>
    public class AcqImageSetModel : BaseViewModel
    {
        private string novelMatrix;
        private string strImageShiftX;
        private string strImageShiftY;
        private float fZoomInfo;

        #region 属性
        public string NovelMatrix
        {
            get => novelMatrix;
            set
            {
                novelMatrix = value;
                OnPropertyChanged("NovelMatrix");
            }
        }

        /// <summary>
        /// Unlike the other properties, replacing this list raises no change notification. It also
        /// has no extra logic over its backing auto-property.
        /// </summary>
        private List<NovelValue> _MatrixSource { get; set; } = new List<NovelValue>();
        public List<NovelValue> MatrixSource
        {
            get => _MatrixSource;
            set => _MatrixSource = value;
        }

        public string ImageShiftX
        {
            get => strImageShiftX;
            set
            {
                strImageShiftX = value;
                OnPropertyChanged("ImageShiftX");
            }
        }

        public string ImageShiftY
        {
            get => strImageShiftY;
            set
            {
                strImageShiftY = value;
                OnPropertyChanged("ImageShiftY");
            }
        }

        public float ZoomInfo
        {
            get => fZoomInfo;
            set
            {
                fZoomInfo = value;
                OnPropertyChanged("ZoomInfo");
            }
        }

        /// <summary>
        /// Zoom choices are built with only Name set; each entry's other members keep their
        /// defaults.
        /// </summary>
        public List<NovelValue> ZoomInfoList { get; set; } = new List<NovelValue>
        {
           new NovelValue{ Name = "1"},
           new NovelValue{ Name = "1.25"},
           new NovelValue{ Name = "1.5"},
           new NovelValue{ Name = "1.75"},
           new NovelValue{ Name = "2"},
           new NovelValue{ Name = "2.5"},
           new NovelValue{ Name = "3"},
           new NovelValue{ Name = "4"},
           new NovelValue{ Name = "5"},
        };
        #endregion

        /// <summary>
        /// Always returns true, even when nothing is written. With a null matrix, or text without a
        /// '*', the record is left untouched.
        /// </summary>
        public bool GetParams(ref NovelDetectorImaging detectorImaging)
        {
            if (NovelMatrix != null)
            {
                // For example, "256*128" splits into "256" and "128", giving nMatrixX 256 and
                // nMatrixY 128. Extra parts, as in "1*2*3", are ignored.
                string[] strings = NovelMatrix.Split('*');

                if (NovelMatrix != null && strings.Count() > 1)
                {
                    detectorImaging.nMatrixX = Convert.ToInt32(strings[0]);
                    detectorImaging.nMatrixY = Convert.ToInt32(strings[1]);

                    detectorImaging.dZoom = ZoomInfo;

                    // Convert.ToInt32 turns a null string into 0. Text that is not a whole number,
                    // such as "1.5", throws a FormatException.
                    detectorImaging.dPanX = Convert.ToInt32(ImageShiftX);
                    detectorImaging.dPanY = Convert.ToInt32(ImageShiftY);
                }
            }
           
            return true;
        }
        public bool SetParams(NovelDetectorImaging detectorImaging)
        {
            // Builds the same "X*Y" form that GetParams splits, so values round-trip: 256 and 128
            // become "256*128".
            NovelMatrix = detectorImaging.nMatrixX.ToString()+"*"+detectorImaging.nMatrixY.ToString();
            ZoomInfo = detectorImaging.dZoom;

            ImageShiftX = detectorImaging.dPanX.ToString();
            ImageShiftY = detectorImaging.dPanY.ToString();
            return true;
        }

    }
}
