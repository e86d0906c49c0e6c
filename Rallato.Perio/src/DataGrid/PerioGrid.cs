namespace Rallato.Perio.DataGrid
{
    using Rallato.Common;
    using Mouth = Rallato.Common.Mouth;
    using Rallato.Perio.Common;
    using Rallato.Perio.Preferences;
    using Rallato.PerioResources;
    using Rallato.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Media;
    using System.Windows.Forms;

    /// <summary>
    /// Grid control that displays and edits the periodontal measurements of all teeth.
    /// </summary>
    public class PerioGrid : UserControl, IPerioGrid, IPerioGridNavigation, ISuperCellParent
    {
        private bool needRecalc = true;

        private Rectangle upperTopRect;
        private Rectangle lowerTopRect;
        private Rectangle upperBtmRect;
        private Rectangle lowerBtmRect;
        private Rectangle fullTopRect;
        private Rectangle fullBottomRect;

        /// <summary>
        /// The geometries are scaled to the control size in the constructor and again on every
        /// resize.
        /// </summary>
        public RowGeometry RowHeights; // PerioGrid는 행(row)의 높이 정보 관리(불변정보)
        public ColumnGeometry ColumnWidths; // PerioGrid는 열(column)의 폭 정보 관리(불변정보)

        /// <summary>
        /// 안쪽 잇몸이 시작되는 행 번호
        /// </summary>
        private const int firstRowLowerJaw = 19;

        /// <summary>
        /// Visual Preferences for grid colors
        /// </summary>
        private IPerioGridColors _colors;

        /// <summary>
        /// Font for rows and columns headings (폰트 생성 비용 절감을 위해)
        /// </summary>
        private Font _labelFont = null;

        /// <summary>
        /// Enlarged Tooth Number (11, 24, 41, 34, etc..) Font (폰트 생성 비용 절감을 위해)
        /// </summary>
        private Font _numberFont = null;

        /// <summary>
        /// Font for all measurement cells (폰트 생성 비용 절감을 위해)
        /// </summary>
        private Font _measureFont = null;

        // 데이터 및 상태 정보가 들어감
        public IMainNavigator _navigator;

        public IGridData _gridData;

        /// <summary>
        /// 그리드가 업데이트 중이라면 중복실행을 막음
        /// </summary>
        static bool GridUpdating = false;

        // perio grid 키보드 처리기
        private PerioGridKeyHandler _keyboard;

        private static bool CursorCellChanging = false;

        /// <summary>
        /// 그리드 셀에서 오른쪽 마우스 버튼을 클릭하면 Furcation context menu가 표시됨
        /// </summary>
        public ContextMenu FurcationContextMenu;
        private MenuItem menuItem0;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;

        /// <summary>
        /// 그리드에서 현재 선택된 셀. Cells[][]는 모든 그리드 셀을 관리하며
        /// 선택된 셀만 추적함
        /// </summary>
        private IGridCell _cursorCell;

        // Timer for updating grid colors
        private Timer timer1 = new Timer();
        private Container components;
        private IPreferences _Preferences = null;
        private FontSizeCalc fontSizeClc = new FontSizeCalc();

        /// <summary> 
        /// Default Constructor sets up the cells and rows.
        /// </summary>
        public PerioGrid()
        {
            Colors = new PerioGridColors();
            InitializeStyles();
            InitializeFonts();
            RowHeights = new RowGeometry(RowDescriptor.descriptors);
            RowHeights.ScaleTo(Height);
            ColumnWidths = new ColumnGeometry(ColumnDescriptor.descriptors);
            ColumnWidths.ScaleTo(Width);
            InitializePerioCells();
            SetupSuperCells();
            CurrentCellChanged += new SomethingHappened(PerioGrid_CurrentCellChanged);

            Resize += new EventHandler(PerioGrid_Resize);

            _keyboard = new PerioGridKeyHandler();
            AllPreferences.OnVisualPreferenceChanged += new SomethingChanged(ChangeVisualPreferences);
            timer1.Tick += timer1_Tick;
        }

        /// <summary>
        /// <para>Schedules a refresh of the Grid after the visual preferences changed.</para>
        /// </summary>
        public void ChangeVisualPreferences()
        {
            // A short timer moves the refresh out of the change event, and restarting it while it
            // runs merges quick changes into one refresh.
            timer1.Interval = 5;
            timer1.Start();
        }

        /// <summary>
        /// <para>Refresh entire view</para>
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            ((GridCell)(Cells[0, 0])).SetColors(VisualPreferences.DataEntryPrefs);
            _gridData.InjectVisualPreferences(VisualPreferences);
            for (byte i = IConstants.MIN_TOOTH_POSITION; i <= IConstants.MAX_TOOTH_POSITION; i++)
            {
                UpdateToothData(i);
            }
            this.Invalidate();
        }

        /// <summary>
        /// <para>Creates the initial fonts for labels and measurements</para>
        /// </summary>
        private void InitializeFonts()
        {
            _labelFont = new Font("Arial", 12f, FontStyle.Bold);
            _measureFont = new Font("Arial", 12f, FontStyle.Bold);
        }

        /// <summary>
        /// Set the control styles required for persistent watermark background
        /// </summary>
        private void InitializeStyles()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ContainerControl, false);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Opaque, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// <para>Obtains the Cell height for the provided row.</para>
        /// </summary>
        /// <param name="rowNumber">the row number.</param>
        public float RowHeight(int rowNumber)
        {
            return RowHeights[rowNumber];
        }

        /// <summary>
        /// <para>Obtains the Cell width for the provided column.</para>
        /// </summary>
        /// <param name="colNumber">the column number.</param>
        public float ColumnWidth(int colNumber)
        {
            return ColumnWidths[colNumber];
        }

        /// <summary>
        /// <para>Obtains the sum of Cell height from row 0 to provided row.</para>
        /// </summary>
        /// <param name="upToAndIncludingRowNumber">the row number.</param>
        public float RowHeightSum(int upToAndIncludingRowNumber)
        {
            return RowHeights.SumSize(upToAndIncludingRowNumber);
        }

        /// <summary>
        /// <para>Obtains the sum of cell width from column 0 to provided column.</para>
        /// </summary>
        /// <param name="upToAndIncludingColumnNumber">the column number.</param>
        public float ColumnHeightSum(int upToAndIncludingColumnNumber)
        {
            return ColumnWidths.SumSize(upToAndIncludingColumnNumber);
        }

        /// <summary>
        /// <para>Obtains the number of columns for the PerioGrid</para>
        /// </summary>
        public int Columns
        {
            get
            {
                return ColumnDescriptor.NumColumns;
            }
        }

        /// <summary>
        /// <para>Obtains the number of rows for the PerioGrid</para>
        /// </summary>
        public int Rows
        {
            get
            {
                return RowDescriptor.NumRows;
            }
        }

        /// <summary>
        /// <para>Creates SuperCell object for tooth number display (11, 21, 13, etc..) for a given tooth number.</para>
        /// </summary>
        /// <param name="tn">The tooth number as a byte (tooth number is not a tooth position).</param>
        /// <param name="font">The font of the cell.</param>
        private void SetupToothNumberSuperCell(byte tn, Font font)
        {
            // calculate the left and right edges of the cell
            int colStart = ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, tn);
            int colEnd = ColumnDescriptor.ComputeColumnNumber(Laterality.Right, tn);

            // calculate the row number of the super cell
            int row = RowDescriptor.ComputeRowNumber(Measure.ToothNumber, ToothSide.Undefined, tn);

            // Create the cell
            SuperCell super = new SuperCell(this, row, colStart, row, colEnd);
            super.Layout = GridCellLayout.ToothNumber;
            super.ToothPosition = tn;
            super.Text = tn.ToString();
            // A value of 200 makes the tooth number partly transparent.
            super.Alpha = 200;
            super.Side = ToothSide.Undefined;
            super.ShowBorder = false;
            super.Font = font;
            super.NumberFont = NumberFont;

            for (int j = 0; j < IConstants.THREE_COLUMNS; j++)
            {
                super[0, j].SuperCell = super;
            }

            numberSuperCells.Add(super);
        }


        /// <summary>
        /// <para>Sets up a SuperCell for each tooth position to display
        /// the tooth number in the enlarged font.</para>
        /// </summary>
        private void SetupTeethNumberSuperCells()
        {
            Font tnFont = SetToothNumberFont();

            // A SuperCell for each tooth position
            for (byte tn = IConstants.MIN_TOOTH_POSITION; tn <= IConstants.MAX_TOOTH_POSITION; tn++)
            {
                SetupToothNumberSuperCell(tn, tnFont);
            }
        }

        /// <summary>
        /// <para>Given a row and column number, determines the Laterality represented by each row and column.</para>
        /// </summary>
        /// <param name="row">zero based index of the row.</param>
        /// <param name="col">zero based index of the column.</param>
        private Laterality ComputeLateralityFromRowColNumber(int row, int col)
        {
            if (RowDescriptor.descriptors[row].Measurement == Measure.ToothStuff)
            {
                return Laterality.Spanning;
            }

            switch (col % IConstants.THREE_COLUMNS)
            {
                case 0:
                    return Laterality.Right;
                case 1:
                    return Laterality.Distal;
                case 2:
                    return Laterality.Center;
                default:
                    throw new Exception("I'm an idiot");
            }
        }

        /// <summary>
        /// <para>Given a row and column number, determines the Measure represented by each row and column.</para>
        /// </summary>
        /// <param name="row">zero based index of the row.</param>
        /// <param name="col">zero based index of the column.</param>
        private Measure ComputeMeasureFromRowCol(int row, int col)
        {
            if (RowDescriptor.descriptors[row].Measurement == Measure.ToothStuff)
            {
                switch (col % IConstants.THREE_COLUMNS)
                {
                    case 0:
                        return Measure.ToothBoneLoss;
                    case 1:
                        return Measure.ToothPlaque;
                    case 2:
                        return Measure.Impaction;
                    default:
                        throw new Exception("I'm an idiot");
                }
            }

            return RowDescriptor.descriptors[row].Measurement;
        }

        /// <summary>
        /// <para>Given a row, determines which side that row is represented.</para>
        /// </summary>
        /// <param name="row">zero based index of the row.</param>
        private ToothSide ComputeSideFromRowNumber(int row)
        {
            return RowDescriptor.descriptors[row].Side;
        }

        /// <summary>
        /// <para>Given a row and column number, determines the tooth number represented by each row and column.</para>
        /// </summary>
        /// <param name="row">zero based index of the row.</param>
        /// <param name="col">zero based index of the column.</param>
        private byte ComputeToothNumberFromRowCol(int row, int col)
        {
            // Data columns start at 1 (column 0 holds row labels), three per tooth: columns 1-3
            // map to tooth 1, 4-6 to tooth 2, 46-48 to tooth 16.
            int toothNumber = ((col - 1) / 3) + 1;

            // Rows from firstRowLowerJaw down run right to left, so the tooth number is mirrored:
            // with MAX_TOOTH_POSITION at 32, column 1 gives 32 - 1 + 1 = 32 and column 48 gives 32
            // - 16 + 1 = 17.
            if (row >= firstRowLowerJaw)
            {
                toothNumber = (IConstants.MAX_TOOTH_POSITION - toothNumber) + 1;
            }

            return (byte)toothNumber;
        }

        /// <summary>
        /// Visual Preferences manager for grid colors.
        /// </summary>
        public IPerioGridColors Colors
        {
            get
            {
                return _colors;
            }
            set
            {
                _colors = value;
            }
        }

        /// <summary>
        /// <para>Obtains the Visual Preferences.</para>
        /// </summary>
        public IVisualPreferences VisualPreferences
        {
            get
            {
                if (_Preferences == null || _Preferences.VisualPreferencesProvider == null)
                {
                    return null;
                }

                return _Preferences.VisualPreferencesProvider.VisualPreferences;
            }
        }

        /// <summary>
        /// <para>Obtains the font for row and column headings.</para>
        /// </summary>
        public Font LabelFont
        {
            get
            {
                return _labelFont;
            }
        }

        /// <summary>
        /// <para>Obtains the font for enlarged tooth numbers.</para>
        /// </summary>
        public Font NumberFont
        {
            get
            {
                return _numberFont;
            }
        }

        /// <summary>
        /// Create the row headers and put them in the first column of cells
        /// </summary>
        private void InitializeRowHeaders()
        {
            //첫 번째 열의 모든 행 번호에 대한 셀 초기화
            for (int i = 0; i < Rows; i++)
            {
                InitializeRowHeader(i);
            }
            SetLRFontAndColor(ToothSide.Right, 1);
            SetLRFontAndColor(ToothSide.Right, 32);
            SetLRFontAndColor(ToothSide.Left, 1);
            SetLRFontAndColor(ToothSide.Left, 32);
        }

        /// <summary>
        /// <para>Sets up a cell that is not a member of any SuperCell</para>
        /// </summary>
        /// <param name="row">row index of the cell.</param>
        private void InitializeRowHeader(int row)
        {
            // the row header cell is just a cell
            // SuperCells are not used for row headers and footers
            GridCell cell = new GridCell(row, 0, this, 0,
                Laterality.Distal, ToothSide.Undefined, Measure.LineName);

            cell.BackColor = System.Drawing.Color.Transparent;
            cell.Text = RowDescriptor.descriptors[row].RowLabel;
            Cells[row, 0] = cell;
        }

        private void SetLRFontAndColor(ToothSide side, int toothNumber)
        {
            int rowNumber = RowDescriptor.ComputeRowNumber(Measure.LineName, side, toothNumber);
            ((GridCell)this[rowNumber, 0]).Font = LabelFont;
        }

        /// <summary>
        /// <para>Sets up cells for tooth number display, back ground color, and fonts (not assigned to any SuperCell)</para>
        /// </summary>
        /// <param name="toothNumber">tooth number (as distinguished from toothPosition)</param>
        private void InitializeToothNumberCells(int toothNumber)
        {
            int row = RowDescriptor.ComputeRowNumber(Measure.ToothNumber, ToothSide.Undefined, toothNumber);

            // 치아 번호에 대한 셀은 첫 번째 열을 제외하고 독립적으로 사용합니다.
            for (int col = 1; col < Columns; col++)
            {
                IGridCell cell = Cells[row, col];

                cell.Layout = GridCellLayout.ToothNumber;
                cell.Text = string.Empty;
            }
        }

        /// <summary>
        /// <para>Sets up cells for tooth number display in the first row for each tooth position
        /// (not assigned to any SuperCell).</para>
        /// </summary>
        private void InitializeColumnHeaders()
        {
            // tooth number display row
            InitializeToothNumberCells(1);
        }

        /// <summary>
        /// <para>Sets up cells for tooth number display in the last row for each tooth position
        /// (not assigned to any SuperCell).</para>
        /// </summary>
        private void InitializeColumnFooters()
        {
            // tooth number display row
            InitializeToothNumberCells(IConstants.MAX_TOOTH_POSITION);
        }

        /// <summary>
        /// Set up the default color for the tooth number measurements
        /// </summary>
        private void InitializeToothMeasurements()
        {
            int row = RowDescriptor.ComputeRowNumber(Measure.ToothStuff, ToothSide.Undefined, 1);

            for (int col = 1; col < Columns; col++)
            {
                IGridCell cell = Cells[row, col];
                if (VisualPreferences != null)
                {
                    cell.ForegroundColor = VisualPreferences.DataEntryPrefs.DE_DataBackgroundStartColor;
                }
                else
                {
                    cell.ForegroundColor = Color.FromArgb(255, 255, 255);
                }
            }

            row = RowDescriptor.ComputeRowNumber(Measure.ToothStuff, ToothSide.Undefined, IConstants.MAX_TOOTH_POSITION);

            for (int col = 1; col < Columns; col++)
            {
                IGridCell cell = Cells[row, col];
                if (VisualPreferences != null)
                {
                    cell.ForegroundColor = VisualPreferences.DataEntryPrefs.DE_DataBackgroundStartColor;
                }
                else
                {
                    cell.ForegroundColor = Color.FromArgb(255, 255, 255);
                }
            }
        }

        /// <summary>
        /// PerioGrid 내의 셀 초기화
        /// </summary>
        private void InitializePerioCells()
        {
            //행 헤더 설정
            InitializeRowHeaders();

            int startCol = ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, 1);
            for (int row = 0; row < Rows; row++)
            {
                for (int col = startCol; col < Columns; col++)
                {
                    byte toothNumber = ComputeToothNumberFromRowCol(row, col);
                    Laterality lateralness = ComputeLateralityFromRowColNumber(row, col);
                    Measure measurement = ComputeMeasureFromRowCol(row, col);
                    ToothSide side = ComputeSideFromRowNumber(row);

                    GridCell cell = new GridCell(row, col, this, toothNumber, lateralness, side, measurement);
                    cell.Text = string.Empty;
                    cell.Font = _measureFont;
                    Cells[row, col] = cell;
                }
            }

            // 치아 번호 행을 한 번만 설정합니다.
            InitializeColumnHeaders();
            InitializeColumnFooters();

            //치아 측정값 행을 한 번만 설정합니다.
            InitializeToothMeasurements();
        }

        /// <summary>
        /// <para>Updates fonts for cells.</para>
        /// </summary>
        private void UpdatePerioCellsFont()
        {
            for (int row = 0; row < Rows; row++)
            {
                for (int col = 1; col < Columns; col++)
                {
                    Cells[row, col].Font = _measureFont;
                }
            }
        }

        /// <summary>
        /// <para>Updates the font for the row headers.</para>
        /// </summary>
        private void UpdateRowHeadersFont()
        {
            int row = 0;
            for (; row < Rows; row++)
            {
                Cells[row, 0].Font = _labelFont;
            }
            row = RowDescriptor.ComputeRowNumber(Measure.LineName, ToothSide.Right, 1);
            ((GridCell)this[row, 0]).Font = _labelFont;
            row = RowDescriptor.ComputeRowNumber(Measure.LineName, ToothSide.Right, 32);
            ((GridCell)this[row, 0]).Font = _labelFont;
            row = RowDescriptor.ComputeRowNumber(Measure.ToothState, ToothSide.Left, 1);
            ((GridCell)this[row, 0]).Font = _labelFont;
            row = RowDescriptor.ComputeRowNumber(Measure.ToothState, ToothSide.Left, 32);
            ((GridCell)this[row, 0]).Font = _labelFont;
        }

        /// <summary>
        /// <para>Obtains the cell at the provided row and column numbers.</para>
        /// <para>행 및 열이라는 지정된 번호의 셀을 가져옵니다.</para>
        /// </summary>
        /// <param name="row">the row number.</param>
        /// <param name="col">the column number.</param>
        public IGridCell GetPerioCell(int row, int col)
        {
            return Cells[row, col];
        }

        /// <summary>
        /// navigator 인스턴스는 그리드 커서의 현재 위치를 주도
        /// Inject the master Perio Navigator
        /// </summary>
        public void InjectNavigator(IMainNavigator nav)
        {
            _navigator = nav;
            _navigator.PositionChanged += new SomethingChanged(Navigator_PositionChanged);
            _keyboard.InjectNavigator(nav);
        }

        /// <summary>
        /// Supply Preferences
        /// </summary>
        /// <param name="p"></param>
        public void InjectPreferences(IPreferences p)
        {
            // 한 PerioGrid 인스턴스가 선호도 관리자 P2에 동의한 다음 다른 PerioGrid 인스턴스에 동의하고 싶다면
            // 선호도 관리자 P1에 등록된 모든 이벤트를 해지해야 합니다.
            if (_Preferences != null && _Preferences.VisualPreferencesProvider != null)
            {
                _Preferences.VisualPreferencesProvider.VisualPreferenceChanged -= 
                    VisualPreferencesProvider_VisualPreferenceChanged;
            }

            if (p != null)
            {
                p.VisualPreferencesProvider.VisualPreferenceChanged += 
                    VisualPreferencesProvider_VisualPreferenceChanged;
            }

            _Preferences = p;
            // Must be called after InjectDataSource, because _gridData is used here; p must not be
            // null, as it is read here without a check.
            _gridData.InjectVisualPreferences(p.VisualPreferencesProvider.VisualPreferences);
            Colors.InjectVisualPreferences(p.VisualPreferencesProvider.VisualPreferences.DataEntryPrefs);
            ((GridCell)(Cells[0, 0])).SetColors(p.VisualPreferencesProvider.VisualPreferences.DataEntryPrefs);
        }

        /// <summary>
        /// Keyboard handler
        /// </summary>
        public IPerioGridKeyHandler KeyBoard
        {
            get
            {
                return _keyboard;
            }
        }

        /// <summary>
        /// 데이터 소스가 변경되면 그리드 업데이트
        /// Inject the source of PMB data
        /// </summary>
        public void InjectDataSource(IGridData gridData)
        {
            // Register to be notified of any data changes
            gridData.AToothChanged += new ToothChangedHandler(data_AToothChanged);
            // Register to refresh grid data on exam changes
            if (gridData.ExamProvider != null)
            {
                gridData.ExamProvider.CurrentExamChanged += new ExamChangedEventHandler(ExamChanged);
            }
            _gridData = gridData;
        }

        //Navigate이 제대로 되지 않게 됨. 예전 exam 정보 읽을 단계에서 문제 발생
        private void ExamChanged(IPerioExam newExam)
        {
            // The skip settings of the new exam are passed to the navigator so that navigation
            // follows it.
            _navigator.InjectSkip(newExam.Skip); //스킵 변경 필요
        }

        /// <summary>
        /// <para> 데이터 테이블을 변환하여 PerioGrid와 연결합니다.</para>
        /// <para> This just dumps the data from the table to the grid.</para>
        /// </summary>
        public void RefreshToothData()
        {
            for (byte i = IConstants.MIN_TOOTH_POSITION; i <= IConstants.MAX_TOOTH_POSITION; i++)
            {
                UpdateToothData(i);
            }
        }

        /// <summary>
        /// <para>Event handler when data changed in/out PerioGrid.</para>
        /// </summary>
        /// <param name="ToothPosition">Tooth Position</param>
        private void data_AToothChanged(byte ToothPosition)
        {
            UpdateToothData(ToothPosition);
        }

        /// <summary>
        /// <para>각 슈퍼셀의 정수 값을 채우는 논리</para>
        /// <para>Logic to fill the integer values of each supercell</para>
        /// </summary>
        /// <param name="superCell"></param>
        private void UpdateNumericValues(IPerioSuperCell superCell)
        {
            // Every measurement is filled for all three positions of the tooth and side.
            Measure[] measurements = new Measure[] { Measure.GingivalLevel, Measure.GingivalMargin, Measure.PMB, Measure.Bone };
            Laterality[] positions = new Laterality[] { Laterality.Distal, Laterality.Center, Laterality.Right };

            foreach (Laterality position in positions)
            {
                foreach (Measure measurement in measurements)
                {
                    FillCell(measurement, position, superCell);
                }
            }
        }

        /// <summary>
        /// <para> 편리한 그리드 셀 채우기</para>
        /// </summary>
        /// <param name="measurement">Measurement type of the cell.</param>
        /// <param name="position">Laterality of the cell.</param>
        /// <param name="superCell">SuperCell object containing the cell to fill.</param>
        private void FillCell(Measure measurement, Laterality position, IPerioSuperCell superCell)
        {
            int row = superCell.RowForMeasurement(measurement);
            int col = superCell.ColForLaterality(position);

            int val;
            IGridCell cell = superCell[row, col];

            // cover the strange, almost impossible, case where there really is no value
            if (_gridData.IsValueBlank(cell.Measurement, cell.ToothPosition, cell.Lateralness, cell.Side, true))
            {
                if (!cell.BackColor.Equals(System.Drawing.Color.Transparent))
                {
                    cell.BackColor = System.Drawing.Color.Transparent;
                }
                cell.Text = string.Empty;
                return;
            }

            val = _gridData.GetValue(cell.Measurement, cell.ToothPosition, cell.Lateralness, cell.Side, true);
            cell.OverRedFlag = _gridData.GetValueOverLimit(cell.Measurement, cell.ToothPosition, cell.Lateralness, cell.Side);
            cell.FromOldExam = _gridData.IsValueFromOldExam(cell.ToothPosition, cell.Measurement, cell.Lateralness, cell.Side);

            // A negative stored value is shown as its magnitude on a reversed, coloured
            // background, so -3 displays as "3" with the gingiva line colour behind it.
            if (val < 0)
            {
                if (VisualPreferences != null)
                {
                    cell.Reversed = true;
                    cell.BackColor = VisualPreferences.GraphicalChartPrefs.GC_GingivaLinesColor;
                }
                else
                {
                    cell.Reversed = true;
                    cell.BackColor = Color.Black;
                }

                val *= -1;
            }
            else if (!cell.BackColor.Equals(System.Drawing.Color.Transparent))
            {
                cell.BackColor = System.Drawing.Color.Transparent;
            }

            cell.Text = MeasureString(cell, val);
        }

        /// <summary>
        /// 그리드에 표시할 문자열을 반환하는 도우미 방법, 예. '<', '>'
        /// Helper method to return string to display on the grid, eg. '<' or '>'
        /// </summary>
        private string MeasureString(int value)
        {
            if (value < 0)
            {
                return "<";
            }
            else if (value > 9)
            {
                return ">";
            }
            return value.ToString();
        }

        /// <summary>
        /// <para>각 그리드 셀 채우는 도우미</para>
        /// <para>Helper to fill in each grid cell</para>
        /// </summary>
        /// <param name="cell">cell to fill.</param>
        /// <param name="value">value to use to fill in.</param>
        private string MeasureString(IGridCell cell, int value)
        {
            string valueString = value.ToString();
            Font font = cell.Font;

            // Only values that do not fit the cell are shortened; a value of 12 stays "12" while
            // it fits and becomes ">" once the font no longer allows two digits in the cell.
            if (value < 0 && (!fontSizeClc.WillStringFitInRectangle(font, valueString, cell.Bounds)))
            {
                return "<";
            }
            else if (value > 9 && (!fontSizeClc.WillStringFitInRectangle(font, valueString, cell.Bounds)))
            {
                return ">";
            }
            else
            {
                return valueString;
            }
        }


        //GRAPHIC 셀을 채우기 위한 도우미
        /// <summary>
        /// Helper to fill in each GRAPHIC cell
        /// </summary>
        /// <param name="super">SuperCell object containing the cells to fill.</param>
        private void UpdateGraphicValues(IPerioSuperCell super)
        {
            Laterality[] positions = new Laterality[] { Laterality.Distal, Laterality.Center, Laterality.Right };

            foreach (Laterality position in positions)
            {
                int col = super.ColForLaterality(position);
                int row = super.RowForMeasurement(Measure.Bleeding);
                IGridCell cell = super[row, col];
                bool state = _gridData.GetBooleanValue(cell.Measurement, cell.ToothPosition, 
                    cell.Lateralness, cell.Side, true);

                cell.Text = string.Empty;

                if (state)
                {
                    cell.Layout = GridCellLayout.Image;

                    if (_gridData.IsValueFromOldExam(cell.ToothPosition, cell.Measurement, cell.Lateralness, cell.Side))
                    {
                        cell.FromOldExam = true;
                        cell.Image = SharedResources.Bleeding_Prev();
                    }
                    else
                    {
                        cell.FromOldExam = false;
                        cell.Image = SharedResources.Bleeding();
                    }
                }
                else
                {
                    cell.Layout = GridCellLayout.Basic;
                }

                row = super.RowForMeasurement(Measure.Suppuration);
                cell = super[row, col];
                state = _gridData.GetBooleanValue(cell.Measurement, cell.ToothPosition, 
                    cell.Lateralness, cell.Side, true);
                cell.Text = string.Empty;

                if (state)
                {
                    cell.Layout = GridCellLayout.Image;
                    if (_gridData.IsValueFromOldExam(cell.ToothPosition, cell.Measurement, cell.Lateralness, cell.Side))
                    {
                        cell.FromOldExam = true;
                        cell.Image = SharedResources.Suppuration_Prev();
                    }
                    else
                    {
                        cell.FromOldExam = false;
                        cell.Image = SharedResources.Suppuration();
                    }
                }
                else
                {
                    cell.Layout = GridCellLayout.Basic;
                }
            }
        }

        /// <summary>
        /// <para>Updates the furcation data.</para>
        /// </summary>
        private void UpdateFurcationGradesAllValues()
        {
            ToothSide side;
            IPerioSuperCell super;

            for (int i = IConstants.MIN_TOOTH_POSITION; i <= IConstants.MAX_TOOTH_POSITION; i++)
            {
                side = ToothSide.Right;
                super = SuperCells.GetSuperCellForToothSide(i, side);
                UpdateFurcationGrades(super);

                side = ToothSide.Left;
                super = SuperCells.GetSuperCellForToothSide(i, side);
                UpdateFurcationGrades(super);
            }
        }

        /// <summary>
        /// <para>Updates the furcation data.</para>
        /// </summary>
        /// <param name="super">the super cell.</param>
        private void UpdateFurcationGrades(IPerioSuperCell super)
        {
            FontSizeCalc fCalc = new FontSizeCalc();
            // Updating all three locations, but if tooth doesn't have
            // furc data, just put a dash.
            Laterality[] positions = new Laterality[] { Laterality.Distal, Laterality.Center, Laterality.Right };

            int row = super.RowForMeasurement(Measure.Furcation);
            foreach (Laterality position in positions)
            {
                int col = super.ColForLaterality(position);
                IGridCell cell = super[row, col];
                //if tooth has furc data for this position, update it
                if (_gridData.HasFurcationGrade(cell.ToothPosition, cell.Lateralness, cell.Side))
                {
                    // skip if blank
                    if (_gridData.IsValueBlank(Measure.Furcation, cell.ToothPosition, cell.Lateralness, cell.Side, true))
                    {
                        cell.Text = string.Empty;
                        continue;
                    }

                    //Val측정값에 대적되는 값 가져오기
                    if (_gridData.IsValueFromOldExam(cell.ToothPosition, cell.Measurement, cell.Lateralness, cell.Side))
                    {
                        cell.FromOldExam = true;
                    }
                    else
                    {
                        cell.FromOldExam = false;
                    }
                    // Grades outside 0-9 are shown as "<" or ">".
                    int val = _gridData.GetValue(cell.Measurement, cell.ToothPosition, cell.Lateralness, cell.Side, true);
                    //if grade and 'F' will fit, print that, else just print grade
                    if (fCalc.WillStringFitInRectangle(cell.Font, "F3", cell.Bounds))
                    {
                        cell.Text = "F" + MeasureString(val);
                    }
                    else
                    {
                        cell.Text = MeasureString(val);
                    }
                }
                else
                {
                    //if tooth does not have this furc data, put a dash in the furc cell
                    cell.Text = "-";
                }
            }
        }

        /// <summary>
        /// <para>Fills in the tooth-level measurements of the tooth.</para>
        /// </summary>
        /// <param name="ToothPosition">tooth the measurement is for.</param> 
        private void UpdateToothMeasurements(byte ToothPosition)
        {
            UpdateOneToothMeasurement(ToothPosition, Laterality.Distal, Measure.ToothPlaque);
            UpdateOneToothMeasurement(ToothPosition, Laterality.Center, Measure.Impaction);
            UpdateOneToothMeasurement(ToothPosition, Laterality.Right, Measure.ToothBoneLoss);
        }

        /// <summary>
        /// <para>Updates one cell of the tooth-level measurement row with its number.</para>
        /// </summary>
        /// <param name="ToothPosition"></param>
        /// <param name="lat"></param>
        /// <param name="measurement"></param>
        private void UpdateOneToothMeasurement(byte ToothPosition, Laterality lat, Measure measurement)
        {
            int rowVal = RowDescriptor.ComputeRowNumber(Measure.ToothStuff, ToothSide.Undefined, ToothPosition);
            IGridCell cell;
            int colVal = ColumnDescriptor.ComputeColumnNumber(lat, ToothPosition);

            cell = GetPerioCell(rowVal, colVal);
            int val = 0;

            // don't show blank
            if (!_gridData.IsValueBlank(measurement, ToothPosition, lat, ToothSide.Right, true))
            {
                // Old exam values are read with the last argument true and current values with
                // false, and FromOldExam is set to match so they are drawn differently.
                if (_gridData.IsValueFromOldExam(ToothPosition, measurement))
                {
                    val = _gridData.GetValue(measurement, ToothPosition, Laterality.Spanning, ToothSide.Undefined, true);
                    cell.FromOldExam = true;
                }
                else
                {
                    val = _gridData.GetValue(measurement, ToothPosition, Laterality.Spanning, ToothSide.Undefined, false);
                    cell.FromOldExam = false;
                }
            }

            // A zero value and a blank value both show as an empty cell.
            if (val == 0)
            {
                cell.Text = string.Empty;
            }
            else
            {
                cell.Text = val.ToString();
            }
        }

        /// <summary>
        /// <para>Obtains the text color of a tooth value, depending on whether it is from an old exam.</para>
        /// </summary>
        private Color ToothValueTextColor(bool isGrey)
        {
            if (isGrey)
            {
                //Readings are from an old exam, so color as such.
                if (VisualPreferences != null)
                {
                    return VisualPreferences.DataEntryPrefs.DE_RedFlagColor;
                }
                else
                {
                    return Color.Pink;
                }
            }
            else
            {
                if (VisualPreferences != null)
                {
                    return VisualPreferences.DataEntryPrefs.DE_DataColor;
                }
                else
                {
                    return Color.White;
                }
            }
        }

        /// <summary>
        /// <para> 지정된 치아와 측면의 데이터 셀 측정값을 업데이트합니다.</para>
        /// <para> Updates data cell measurements for the specified tooth and side.</para>
        /// </summary>
        /// <param name="ToothPosition">the tooth.</param>
        private void UpdateCellValues(byte ToothPosition, ToothSide side)
        {
            IPerioSuperCell super = SuperCells.GetSuperCellForToothSide(ToothPosition, side);

            UpdateNumericValues(super);
            UpdateGraphicValues(super);
            UpdateFurcationGrades(super);
        }

        /// <summary>
        /// <para>Updates the tooth special state per indicated tooth position - note that the tooth state gets a cell of its own.</para>
        /// </summary>
        /// <param name="ToothPosition">position of the tooth.</param>
        private void UpdateToothCodeState(byte ToothPosition)
        {
            int row = RowDescriptor.ComputeRowNumber(Measure.ToothState, ToothSide.Undefined, ToothPosition);
            int col = ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, ToothPosition);

            //Get Cell for tooth state measurement
            IGridCell cell = GetPerioCell(row, col);
            IPerioSuperCell _super = cell.SuperCell;

            // if the state has been reset to none, clear the cells in case we are revoking a state
            Mouth.EPerioToothState curState = _gridData.MostRecentToothState(ToothPosition);
            // Clearing the three row cells and the SuperCell removes a state that was shown before
            // being revoked.
            if (curState == Mouth.EPerioToothState.None)
            {
                (GetPerioCell(row, col)).Text = string.Empty;
                (GetPerioCell(row, col + 1)).Text = string.Empty;
                (GetPerioCell(row, col + 2)).Text = string.Empty;

                _super.Text = string.Empty;
                _super.Layout = GridCellLayout.ToothState;
                _super.Image = null;
                return;
            }

            // States not listed here keep the image already on the SuperCell.
            switch (curState)
            {
                case Mouth.EPerioToothState.MissingTooth:
                    _super.Image = SharedResources.Missing();
                    break;
                case Mouth.EPerioToothState.ImplantSpinal:
                    _super.Image = SharedResources.Implant_Anterior();
                    break;
                case Mouth.EPerioToothState.PartialCrown:
                    _super.Image = SharedResources.Crown_Posterior();
                    break;
                case Mouth.EPerioToothState.DistalTilt:
                    // Positions 9 to 24 use the other tilt image of each pair, so the picture's
                    // direction follows which half of the arch the tooth sits in.
                    if (ToothPosition < 9 || ToothPosition > 24)
                        _super.Image = SharedResources.Impact_D();
                    else
                        _super.Image = SharedResources.Impact_D2();
                    break;
                case Mouth.EPerioToothState.MesialTilt:
                    if (ToothPosition < 9 || ToothPosition > 24)
                        _super.Image = SharedResources.Impact_M2();
                    else
                        _super.Image = SharedResources.Impact_M();
                    break;
                case Mouth.EPerioToothState.ImplantNoCrown:
                    _super.Image = SharedResources.Implant_WO_Crown();
                    break;
                case Mouth.EPerioToothState.Pontic:
                    _super.Image = SharedResources.Pontic_Anterior();
                    break;
                case Mouth.EPerioToothState.Unerupted:
                    _super.Image = SharedResources.Unerupted();
                    break;
            }
        }

        /// <summary>
        /// <para>Updates all data and cells in the provided tooth position.</para>
        /// </summary>
        /// <param name="ToothPosition">tooth that gets updated.</param>
        private void UpdateToothData(byte ToothPosition)
        {
            // GridUpdating is static, so it is shared by every PerioGrid instance; while one grid
            // is updating a tooth, a call on any other grid is dropped rather than queued.
            if (!GridUpdating) // prevents multiple updates redundant refreshes
            {
                GridUpdating = true;
                UpdateCellValues(ToothPosition, ToothSide.Right);
                UpdateCellValues(ToothPosition, ToothSide.Left);
                UpdateToothMeasurements(ToothPosition);
                UpdateToothCodeState(ToothPosition);
                // If any update step throws, this line is never reached and every later
                // UpdateToothData call on every grid is skipped.
                GridUpdating = false;
            }
        }




        /// <summary>
        /// <para>Which measurement goes at the top of the SuperCell for this tooth number and side?</para>
        /// </summary>
        /// <param name="side">Right or Left</param>
        /// <param name="tn">Tooth number, 1 to 16 or 17 to 32.</param>
        private Measure FirstMeasurement(ToothSide side, byte tn)
        {
            // The Right SuperCell of an upper tooth and the Left SuperCell of a lower tooth run
            // top-down from GingivalLevel to Suppuration; the other two run bottom-up, so rowStart
            // and rowEnd swap.
            if ((side == ToothSide.Right && tn <= 16) || (side == ToothSide.Left && tn >= 17))
            {
                return Measure.GingivalLevel;
            }
            else
            {
                return Measure.Suppuration;
            }
        }

        /// <summary>
        /// <para>Which measurement goes at the bottom of the SuperCell for this tooth number and side?</para>
        /// </summary>
        /// <param name="side">Right or Left</param>
        /// <param name="tn"> Tooth number, 1 to 16 or 17 to 32.</param>
        private Measure LastMeasurement(ToothSide side, byte tn)
        {
            if ((side == ToothSide.Right && tn <= 16) || (side == ToothSide.Left && tn >= 17))
            {
                return Measure.Suppuration;
            }
            else
            {
                return Measure.GingivalLevel;
            }
        }

        /// <summary>
        /// <para>Allocate super cell for the rows of tooth measurements, once per side.</para>
        /// <para>3 columns per tooth position.</para>
        /// </summary>
        /// <param name="tn">the tooth number.</param>
        /// <param name="side">Left or Right.</param>
        private void SetupMeasurementSuperCell(byte tn, ToothSide side)
        {
            // calculate the row bounds of the SuperCell
            int rowStart = RowDescriptor.ComputeRowNumber(FirstMeasurement(side, tn), side, tn);
            int rowEnd = RowDescriptor.ComputeRowNumber(LastMeasurement(side, tn), side, tn);

            // calculate the left and right edges of the column
            int colStart = ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, tn);
            int colEnd = ColumnDescriptor.ComputeColumnNumber(Laterality.Right, tn);

            // Create the cell
            SuperCell super = new SuperCell(this, rowStart, colStart, rowEnd, colEnd);
            super.Layout = GridCellLayout.Image;
            super.ToothPosition = tn;
            super.Text = string.Empty;
            super.Side = side;
            // Add the cell to the collection of cells
            SuperCells.Add(super);

            // Map the possible supercell addresses to this supercell
            int spanRows = (rowEnd - rowStart) + 1;
            for (int i = 0; i < spanRows; i++)
            {
                for (int j = 0; j < IConstants.THREE_COLUMNS; j++)
                {
                    super[i, j].SuperCell = super;
                }
            }
        }

        /// <summary>
        /// Specify the supercells for the tooth measurements 
        /// </summary>
        private void SetupToothMeasurementSuperCells()
        {
            for (byte tn = IConstants.MIN_TOOTH_POSITION; tn <= IConstants.MAX_TOOTH_POSITION; tn++)
            {
                SetupMeasurementSuperCell(tn, ToothSide.Right);
                SetupMeasurementSuperCell(tn, ToothSide.Left);
            }
        }

        /// <summary>
        /// <para>Set up a supercell for special tooth states.</para>
        /// </summary>
        /// <param name="tn">tooth number</param>
        private void SetupToothStateSuperCell(byte tn)
        {
            int row = RowDescriptor.ComputeRowNumber(Measure.ToothState, ToothSide.Undefined, tn);
            int colBeg = ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, tn);
            int colEnd = ColumnDescriptor.ComputeColumnNumber(Laterality.Right, tn);

            SuperCell super = new SuperCell(this, row, colBeg, row, colEnd);
            super.ShowBorder = false;
            super.Layout = GridCellLayout.ToothState;
            super.ToothPosition = tn;
            super.Side = ToothSide.Undefined;
            SuperCells.Add(super);

            GetPerioCell(row, colBeg).SuperCell = super;
            GetPerioCell(row, colBeg + 1).SuperCell = super;
            GetPerioCell(row, colBeg + 2).SuperCell = super;
        }


        /// <summary>
        /// Specify the supercells for the tooth state.
        /// tooth 1 (top right), tooth 2 (top right +1)... tooth 16 (top left) &
        /// tooth 32 (bottom right), tooth 31 (bottom right + 1).. tooth 17 (bottom left)
        /// </summary>
        private void SetupToothStateSuperCells()
        {
            for (byte tn = IConstants.MIN_TOOTH_POSITION; tn <= 16; tn++)
            {
                SetupToothStateSuperCell(tn);
                // Tooth tn and tooth 33 - tn share the same columns in opposite jaws, so tooth 1
                // pairs with 32 and tooth 16 with 17.
                SetupToothStateSuperCell((byte)(33 - tn));
            }
        }

        /// <summary>
        /// <para>Create an unseen supercell for the PMB value.; 
        /// This is unseen so that we can click the PMB value area to toggle the Bleeding state.</para>
        /// </summary>
        private void SetupPMBSuperCell(byte tn)
        {
            // This row is found with Measure.Mobility and the Undefined side, and all three cells
            // of the tooth on it are joined into one bordered SuperCell.
            int row = RowDescriptor.ComputeRowNumber(Measure.Mobility, ToothSide.Undefined, tn);
            int colBeg = ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, tn);
            int colEnd = ColumnDescriptor.ComputeColumnNumber(Laterality.Right, tn);

            SuperCell super = new SuperCell(this, row, colBeg, row, colEnd);
            super.ShowBorder = true; // Bleeding click 시 focus 표시
            super.Layout = GridCellLayout.Basic;
            super.ToothPosition = tn;
            super.Side = ToothSide.Undefined;
            SuperCells.Add(super);

            GetPerioCell(row, colBeg).SuperCell = super;
            GetPerioCell(row, colBeg + 1).SuperCell = super;
            GetPerioCell(row, colBeg + 2).SuperCell = super;
        }

        /// <summary>
        /// Specify the supercells for the PMBs.
        /// tooth 1 (top right), tooth 2 (top right +1)... 
        /// tooth 16 (top left) & tooth 32 (bottom right), 
        /// </summary>
        private void SetupPMBSuperCells()
        {
            for (byte tn = IConstants.MIN_TOOTH_POSITION; tn <= 16; tn++)
            {
                SetupPMBSuperCell(tn);
                // Same pairing as the tooth state cells: each loop pass sets up one upper and one
                // lower tooth.
                SetupPMBSuperCell((byte)(33 - tn));
            }
        }

        /// <summary>
        /// <para>Allocates the super cells.</para>
        /// <para>each SuperCell has a specified Layout (Enum GridCellLayout).</para>
        /// </summary>
        private void SetupSuperCells()
        {
            //SuperCell 모든 셀의 포인터를 전달하고 특정 속성을 설정합니다.
            SetupTeethNumberSuperCells();
            SetupToothMeasurementSuperCells();
            SetupToothStateSuperCells();
            SetupPMBSuperCells();
        }

        /// <summary>
        /// <para>Obtain a unique SuperCell for the specified tooth position, side, and layout.</para>
        /// </summary>
        /// <param name="toothPosition">the tooth position.</param>
        /// <param name="side">the side of the tooth (Left or Right).</param>
        /// <param name="layout">the Layout of the tooth position.</param>
        public SuperCell GetSuperCell(int toothPosition, ToothSide side, GridCellLayout layout)
        {
            foreach (SuperCell cell in SuperCells)
            {
                if (cell.ToothPosition == toothPosition && cell.Side == side && cell.Layout == layout)
                {
                    return cell;
                }
                // The Layout/Side checks run only on cells visited before a match, so a bad cell
                // found after the match is not reported.
                if (cell.Layout == GridCellLayout.ToothNumber && cell.Side != ToothSide.Undefined)
                {
                    throw new Exception("If Layout is ToothNumber, ToothSide must be Uninitialized");
                }
                else if (cell.Layout == GridCellLayout.ToothState && cell.Side != ToothSide.Undefined)
                {
                    throw new Exception("If Layout is ToothState, ToothSide must be Uninitialized");
                }
            }

            foreach (SuperCell cell in numberSuperCells)
            {
                if (cell.ToothPosition == toothPosition && cell.Side == side && cell.Layout == layout)
                {
                    return cell;
                }
                if (cell.Layout == GridCellLayout.ToothNumber && cell.Side != ToothSide.Undefined)
                {
                    throw new Exception("If Layout is ToothNumber, ToothSide must be Uninitialized");
                }
                else if (cell.Layout == GridCellLayout.ToothState && cell.Side != ToothSide.Undefined)
                {
                    throw new Exception("If Layout is ToothState, ToothSide must be Uninitialized");
                }
            }

            // Reached only when neither collection holds a SuperCell with this position, side and
            // layout.
            throw new Exception("No SuperCell for tooth:" + toothPosition.ToString() + ":" + 
                side.ToString() + " Layout:" + layout.ToString());
        }

        /// <summary>
        /// Passes command keys to the keyboard handler when a cell is selected.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (CursorCell == null)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            // Keys go to the key handler only while a cell is selected; keys it does not handle
            // fall through to the normal processing.
            if (_keyboard.KeyPressed(keyData))
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// <para>Obtains the cell at the provided cursor position, caching its row and column.</para>
        /// </summary>
        /// <param name="cursor">the cursor position.</param>
        public IGridCell GetCell(CursorPosition cursor)
        {
            if (cursor == null)
            {
                return null;
            }

            // Row and column are worked out once and kept on the cursor, so later lookups skip the
            // descriptor calculations.
            if (cursor.HasCachedRowCol)
            {
                return this[cursor.Row, cursor.Column];
            }

            int row = RowDescriptor.ComputeRowNumber(cursor.Measurement, cursor.Side, cursor.ToothPosition);
            int col = ColumnDescriptor.ComputeColumnNumber(cursor.Laterality, cursor.ToothPosition);
            cursor.Row = row;
            cursor.Column = col;
            return this[row, col];
        }

        private IPerioSuperCell GetSuperCellForToothSide(int toothPosition, ToothSide side)
        {
            return SuperCells.GetSuperCellForToothSide(toothPosition, side);
        }

        /// <summary>
        /// <para>Sets the text of a cell that is addressed by row and column.</para>
        /// </summary>
        public void SetGridDataNotInSuperCell(int toothPosition, int row, int col, string newValue)
        {
            IGridCell cell = Cells[row, col];
            cell.Layout = GridCellLayout.Basic;
            cell.Text = newValue;
        }

        /// <summary>
        /// <para>Sets the text of a cell inside the SuperCell of the tooth and side.</para>
        /// </summary>
        public void SetGridData(int toothPosition, ToothSide side, int superCellRow, int superCellCol, string newValue)
        {
            IGridCell cell = GetSuperCellForToothSide(toothPosition, side)[superCellRow, superCellCol];
            cell.Layout = GridCellLayout.Basic;
            cell.Text = newValue;
        }

        /// <summary>
        /// <para>Sets the image of a cell inside the SuperCell of the tooth and side.</para>
        /// </summary>
        public void SetGridImage(int toothPosition, ToothSide side, int superCellRow, int superCellCol, Image newValue)
        {
            IGridCell cell = GetSuperCellForToothSide(toothPosition, side)[superCellRow, superCellCol];
            cell.Image = newValue;
            cell.Layout = GridCellLayout.Image;
        }

        /// <summary>
        /// Moves the navigator to the newly selected cell.
        /// </summary>
        private void PerioGrid_CurrentCellChanged(object theCell)
        {
            IGridCell cell = (IGridCell)theCell;
            if (_navigator != null)
            {
                _navigator.CurrentPosition = new CursorPosition(cell.ToothPosition, cell.Side, cell.Lateralness,
                    cell.Measurement, _navigator.CurrentPosition.LettersTrail, cell.Row, cell.Column);
            }
        }

        /// <summary>
        /// <para>Obtains the cursor position of the cell at the provided row and column.</para>
        /// </summary>
        public CursorPosition GetCursorPosition(int row, int col)
        {
            IGridCell cell = GetPerioCell(row, col);
            return new CursorPosition(cell.ToothPosition, cell.Side, cell.Lateralness, cell.Measurement, row, col);
        }

        /// <summary>
        /// Paints the background of both jaws.
        /// </summary>
        private void PaintGradientBackGround(Graphics g)
        {
            Color endColor = GetGradientEndColor();
            Color startColor = GetGradientStartColor();

            Rectangle rect = new Rectangle(0, 0, Width, Height / 2);
            using (Brush brush = GetBackgroundBrush(endColor, startColor, rect))
            {
                if (VisualPreferences == null || VisualPreferences.GradientOnBackground)
                {
                    g.FillRectangle(brush, rect);
                }
                else
                {
                    Rectangle upper = new Rectangle(0, 0, rect.Width, rect.Height / 2);
                    // The extra pixel in height covers the row lost when an odd height is halved
                    // by integer division.
                    Rectangle lower = new Rectangle(0, rect.Height / 2, rect.Width, rect.Height / 2 + 1);
                    g.FillRectangle(new SolidBrush(startColor), upper);
                    g.FillRectangle(new SolidBrush(endColor), lower);
                }
            }

            rect = new Rectangle(0, Height / 2, Width, Height / 2);
            using (Brush brush = GetBackgroundBrush(startColor, endColor, rect))
            {
                if (VisualPreferences == null || VisualPreferences.GradientOnBackground)
                {
                    g.FillRectangle(brush, rect);
                }
                else
                {
                    Rectangle upper = new Rectangle(0, rect.Top, rect.Width, rect.Height / 2);
                    Rectangle lower = new Rectangle(0, rect.Top + rect.Height / 2, rect.Width, rect.Height / 2 + 1);
                    g.FillRectangle(new SolidBrush(endColor), upper);
                    g.FillRectangle(new SolidBrush(startColor), lower);
                }
            }

            // A one-pixel line in the end colour covers the seam where the two jaw halves meet.
            rect = new Rectangle(0, Height / 2, Width, 1);
            using (Brush brush = new SolidBrush(endColor))
            {
                g.FillRectangle(brush, rect);
            }
        }

        /// <summary>
        /// <para>Obtains the rectangle of a background bar (recalculated after a resize).</para>
        /// </summary>
        /// <param name="bar">0 upper top, 1 lower top, 2 upper bottom, 3 lower bottom, 4 full top, 5 full bottom.</param>
        public Rectangle GetBackgroundBarRect(int bar)
        {
            // The bar rectangles are cached from cell bounds; Resize sets needRecalc so they are
            // rebuilt after cells are resized, before the next paint.
            if (needRecalc)
            {
                IGridCell first = GetCell(RowDescriptor.ComputeRowNumber(Measure.GingivalLevel, ToothSide.Right, 1),
                    ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, 1));
                IGridCell last = GetCell(RowDescriptor.ComputeRowNumber(Measure.Suppuration, ToothSide.Right, 16),
                    ColumnDescriptor.ComputeColumnNumber(Laterality.Right, 16));
                upperTopRect = Rectangle.Union(first.Bounds, last.Bounds);

                last = GetCell(RowDescriptor.ComputeRowNumber(Measure.GingivalLevel, ToothSide.Left, 16),
                    ColumnDescriptor.ComputeColumnNumber(Laterality.Right, 16));
                fullTopRect = Rectangle.Union(first.Bounds, last.Bounds);

                first = GetCell(RowDescriptor.ComputeRowNumber(Measure.Suppuration, ToothSide.Left, 1),
                    ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, 1));
                lowerTopRect = Rectangle.Union(first.Bounds, last.Bounds);

                first = GetCell(RowDescriptor.ComputeRowNumber(Measure.GingivalLevel, ToothSide.Left, 32),
                    ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, 32));
                last = GetCell(RowDescriptor.ComputeRowNumber(Measure.Suppuration, ToothSide.Left, 17),
                    ColumnDescriptor.ComputeColumnNumber(Laterality.Right, 17));
                lowerBtmRect = Rectangle.Union(first.Bounds, last.Bounds);

                last = GetCell(RowDescriptor.ComputeRowNumber(Measure.GingivalLevel, ToothSide.Right, 17),
                    ColumnDescriptor.ComputeColumnNumber(Laterality.Right, 17));
                fullBottomRect = Rectangle.Union(first.Bounds, last.Bounds);

                first = GetCell(RowDescriptor.ComputeRowNumber(Measure.Suppuration, ToothSide.Right, 32),
                    ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, 32));
                upperBtmRect = Rectangle.Union(first.Bounds, last.Bounds);

                needRecalc = false;
            }

            // Any bar index outside 0-5 falls back to the upper top rectangle.
            switch (bar)
            {
                case 0:
                    return upperTopRect;
                case 1:
                    return lowerTopRect;
                case 2:
                    return upperBtmRect;
                case 3:
                    return lowerBtmRect;
                case 4:
                    return fullTopRect;
                case 5:
                    return fullBottomRect;
                default:
                    return upperTopRect;
            }
        }

        /// <summary>
        /// Paints the background bars behind the measurement rows.
        /// </summary>
        private void PaintGradientBackGroundBar(Graphics g)
        {
            Brush upperTopBrush, lowerTopBrush, upperBtmBrush, lowerBtmBrush;
            Rectangle upperTop = GetBackgroundBarRect(0);
            Rectangle lowerTop = GetBackgroundBarRect(1);
            Rectangle upperBtm = GetBackgroundBarRect(2);
            Rectangle lowerBtm = GetBackgroundBarRect(3);
            Rectangle fullTop = GetBackgroundBarRect(4);
            Rectangle fullBottom = GetBackgroundBarRect(5);

            Color endColor = GetGradientBarEndColor();
            Color startColor = GetGradientBarStartColor();

            if (VisualPreferences == null || VisualPreferences.GradientOnBackground)
            {
                upperTopBrush = GetBackgroundBrush(endColor, startColor, fullTop);
                lowerTopBrush = GetBackgroundBrush(startColor, endColor, fullBottom);
                upperBtmBrush = GetBackgroundBrush(startColor, endColor, upperBtm);
                lowerBtmBrush = GetBackgroundBrush(startColor, endColor, lowerBtm);
                g.FillRectangle(upperTopBrush, fullTop);
                g.FillRectangle(lowerTopBrush, fullBottom);
            }
            else
            {
                upperTopBrush = new SolidBrush(startColor);
                lowerTopBrush = new SolidBrush(endColor);
                upperBtmBrush = new SolidBrush(startColor);
                lowerBtmBrush = new SolidBrush(endColor);
                g.FillRectangle(upperTopBrush, upperTop);
                g.FillRectangle(lowerTopBrush, lowerTop);
                g.FillRectangle(upperBtmBrush, upperBtm);
                g.FillRectangle(lowerBtmBrush, lowerBtm);
            }

            upperTopBrush.Dispose();
            lowerTopBrush.Dispose();
            upperBtmBrush.Dispose();
            lowerBtmBrush.Dispose();
        }

        /// <summary>
        /// Creates a vertical gradient brush or a solid brush depending on the preferences.
        /// </summary>
        private Brush GetBackgroundBrush(Color colorA, Color colorB, Rectangle rect)
        {
            Brush brush;
            if (VisualPreferences == null || VisualPreferences.GradientOnBackground)
            {
                // An angle of 90 degrees makes the gradient vertical, running from colorB at the
                // top to colorA at the bottom.
                brush = new LinearGradientBrush(rect, colorB, colorA, 90f, true);
            }
            else
            {
                brush = new SolidBrush(colorA);
            }
            return brush;
        }

        private Color GetGradientEndColor()
        {
            if (VisualPreferences == null)
            {
                return Color.FromArgb(12, 25, 68);
            }
            return VisualPreferences.DataEntryPrefs.BackgroundEndColor;
        }

        private Color GetGradientStartColor()
        {
            if (VisualPreferences == null)
            {
                return Color.FromArgb(39, 57, 133);
            }
            return VisualPreferences.DataEntryPrefs.BackgroundStartColor;
        }

        private Color GetGradientBarEndColor()
        {
            if (VisualPreferences == null)
            {
                return Color.Gray;
            }
            return VisualPreferences.DataEntryPrefs.DE_DataBackgroundEndColor;
        }

        private Color GetGradientBarStartColor()
        {
            if (VisualPreferences == null)
            {
                return Color.Blue;
            }
            return VisualPreferences.DataEntryPrefs.DE_DataBackgroundStartColor;
        }

        /// <summary>
        /// <para>Paints the background, the headers, the super cells and the cells.</para>
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            PaintGradientBackGround(e.Graphics);
            PaintGradientBackGroundBar(e.Graphics);

            // Row headers are painted first, the SuperCells next and plain cells after them, so
            // the cells are drawn over their SuperCells.
            for (int row = 0; row < Rows; row++)
            {
                ((GridCell)Cells[row, 0]).Paint(e.Graphics);
            }

            foreach (SuperCell super in numberSuperCells)
            {
                super.Paint(e.Graphics);
            }

            foreach (SuperCell super in SuperCells)
            {
                super.Paint(e.Graphics);
            }

            for (int row = 0; row < Rows; row++)
            {
                for (int col = 1; col < Columns; col++)
                {
                    ((GridCell)Cells[row, col]).Paint(e.Graphics);
                }
            }

            // Borders are drawn last so that no cell painted afterwards covers them.
            foreach (SuperCell super in superCells)
            {
                super.PaintBorders(e.Graphics);
            }
        }

        public int ComputeRowNumber(Measure measure, ToothSide side, byte toothNumber)
        {
            return RowDescriptor.ComputeRowNumber(measure, side, toothNumber);
        }

        public IGridCell CursorGridCell
        {
            get
            {
                return CursorCell;
            }
        }

        /// <summary>
        /// The currently selected cell; setting it moves the focus and notifies listeners.
        /// </summary>
        public IGridCell CursorCell
        {
            get
            {
                return _cursorCell;
            }
            set
            {
                if (value != _cursorCell && _cursorCell != null)
                {
                    _cursorCell.Focused = false;
                    this.Invalidate(_cursorCell.Bounds);
                }

                _cursorCell = value;

                if (_cursorCell != null)
                {
                    // CursorCellChanging is static; a handler that sets CursorCell again, directly
                    // or through the navigator's PositionChanged, does not raise
                    // CurrentCellChanged a second time.
                    if (CurrentCellChanged != null && !CursorCellChanging)
                    {
                        CursorCellChanging = true;
                        CurrentCellChanged(_cursorCell);
                        CursorCellChanging = false;
                    }
                    _cursorCell.Focused = true;
                    SetFoci(_cursorCell);
                    this.Invalidate(_cursorCell.Bounds);
                }
            }
        }

        private CellCollection cells = new CellCollection();

        /// <summary>
        /// Represents the collection of Grid cells.
        /// </summary>
        [Browsable(false)]
        public CellCollection Cells
        {
            get
            {
                return cells;
            }
        }

        /// <summary>
        /// The Super cells
        /// </summary>
        protected SuperCellCollection superCells = new SuperCellCollection();
        protected SuperCellCollection numberSuperCells = new SuperCellCollection();

        /// <summary>
        /// Represents the collection of super cells.
        /// </summary>
        [Browsable(false)]
        public SuperCellCollection SuperCells
        {
            get
            {
                return superCells;
            }
        }

        /// <summary>
        /// <para>Obtains the default text foreground for cells.</para>
        /// </summary>
        public Color ForegroundColor
        {
            get
            {
                if (VisualPreferences == null)
                {
                    return Color.White;
                }
                else
                {
                    return VisualPreferences.DataEntryPrefs.DE_DataColor;
                }
            }
        }

        /// <summary>
        /// <para>Obtains the color of the focus brush.</para>
        /// </summary>
        public Color FocusBrushColor
        {
            get
            {
                if (VisualPreferences != null)
                {
                    if (_navigator.IsInHistoryMode())
                    {
                        return Color.Transparent;
                    }
                    return VisualPreferences.DataEntryPrefs.DE_SelectedFocusColor;
                }
                else
                {
                    return Color.Gray;
                }
            }
        }

        /// <summary>
        /// <para>Obtains the color of the focus pen.</para>
        /// </summary>
        public Color FocusPenColor
        {
            get
            {
                if (VisualPreferences == null)
                {
                    return Color.Black;
                }
                else
                {
                    return VisualPreferences.DataEntryPrefs.DE_SelectedDataColor;
                }
            }
        }

        /// <summary>
        /// Displays the furcation grade menu when the selected cell is a furcation cell with a grade.
        /// </summary>
        protected void DisplayContextMenu()
        {
            IGridCell cell = CursorCell;

            //Check for furcation grade measurement.
            if (cell.Measurement == Measure.Furcation && _gridData.HasFurcationGrade(cell.ToothPosition, cell.Lateralness, cell.Side))
            {
                //If so display menu of grade selections.
                int x = (int)cell.BoundsF.X;
                int y = (int)cell.BoundsF.Y;
                Point showLoc = new Point(x, y);
                FurcationContextMenu.Show(this, showLoc);
            }
        }

        string[] FurcationMenuText = new string[]{"F0:No Furcation Involvement",
                                                  "F1:Probe Root Indentation",
                                                  "F2:Penetrates into Furcation",
                                                  "F3:Through Furcation - Soft Tissue",
                                                  "F4:Furcation Open - Void of Soft Tissue"};

        /// <summary>
        /// Make a menu for furcation grade with it's own events.
        /// </summary>
        private void CreateFurcationPopupMenu()
        {
            this.FurcationContextMenu = new ContextMenu();
            this.menuItem0 = new MenuItem();
            this.menuItem1 = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.menuItem3 = new MenuItem();
            this.menuItem4 = new MenuItem();

            this.FurcationContextMenu.MenuItems.AddRange(
                        new System.Windows.Forms.MenuItem[] { this.menuItem0,
                                                              this.menuItem1,
                                                              this.menuItem2,
                                                              this.menuItem3,
                                                              this.menuItem4});

            menuItem0.Index = 0;
            menuItem0.Text = FurcationMenuText[0];
            menuItem0.Select += furcationMenu_Click;

            menuItem1.Index = 1;
            menuItem1.Text = FurcationMenuText[1];
            menuItem1.Select += furcationMenu_Click;

            menuItem2.Index = 2;
            menuItem2.Text = FurcationMenuText[2];
            menuItem2.Select += furcationMenu_Click;

            menuItem3.Index = 3;
            menuItem3.Text = FurcationMenuText[3];
            menuItem3.Select += furcationMenu_Click;

            menuItem4.Index = 4;
            menuItem4.Text = FurcationMenuText[4];
            menuItem4.Select += furcationMenu_Click;

        }

        /// <summary>
        /// Context menu event for Furcation Grade 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void furcationMenu_Click(object sender, EventArgs e)
        {
            MenuItem menu = (MenuItem)sender;

            // The clicked item is matched by its text, so the index into FurcationMenuText becomes
            // the stored grade, from 0 for F0 to 4 for F4.
            for (int i = 0; i < FurcationMenuText.Length; i++)
            {
                if (menu.Text == FurcationMenuText[i])
                {
                    IGridCell CurrentCell = CursorGridCell;
                    _gridData.SetValue(_navigator.CurrentPosition, Measure.Furcation, CurrentCell.ToothPosition, CurrentCell.Lateralness, CurrentCell.Side, i);
                }
            }
        }

        /// <summary>
        /// Contains all legal + known unavailable places for cursor to go
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public bool CellCanAcceptCursor(IGridCell cell)
        {
            switch (cell.Measurement)
            {
                case Measure.GingivalLevel:
                    // A measurement that the current recalculation mode derives from other values
                    // cannot take the cursor, so the user only types into the source measurements.
                    return !_navigator.GetCalculationMeasurement().Equals(RecalculationType.GLToCAL);
                case Measure.GingivalMargin:
                    return !_navigator.GetCalculationMeasurement().Equals(RecalculationType.MobilityToCAL);
                case Measure.PMB:
                    return !_navigator.GetCalculationMeasurement().Equals(RecalculationType.PMBToGL);
                case Measure.Bone:
                    return true;

                case Measure.Bleeding:
                case Measure.Suppuration:
                case Measure.Furcation:
                case Measure.Impaction:
                case Measure.ToothPlaque:
                case Measure.ToothBoneLoss:
                case Measure.ToothStuff:
                case Measure.ToothState:
                case Measure.Unspecified:
                case Measure.LineName:
                case Measure.ToothNumber:
                default:
                    return false;
            }
        }

        /// <summary> 마우스로 클릭한 셀을 CursorCell로 선정 </summary>
        public bool SelectCellAtCoordinate(int x, int y)
        {
            for (int row = 0; row < Rows; row++)
            {
                for (int col = 1; col < Columns; col++)
                {
                    GridCell cell = (GridCell)Cells[row, col];
                    // A cell is chosen only if it can take the cursor; a click on a cell that
                    // cannot take it leaves the selection unchanged.
                    if (cell.Bounds.Contains(x, y) && CellCanAcceptCursor(cell))
                    {
                        CursorCell = cell;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Retrieve cell from point
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        protected GridCell GetCellFromPoint(int x, int y)
        {
            for (int row = 0; row < Rows; row++)
            {
                for (int col = 1; col < Columns; col++)
                {
                    GridCell cell = (GridCell)Cells[row, col];
                    if (cell.Bounds.Contains(x, y))
                    {
                        return cell;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// <para>Handles mouse clicks in the perio grid.</para>
        /// </summary>
        /// <param name="e">the mouse event arguments.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A double click toggles bleeding or suppuration before the selection is updated, and
            // never does so in history mode.
            if (e.Clicks > 1) //double click 시 출혈과 화농을 전환
            {
                GridCell cell = GetCellFromPoint(e.X, e.Y);
                if (cell != null && cell.Measurement == Measure.Bleeding)
                {
                    //setting change of bleeding through mouse click
                    if (!_navigator.IsInHistoryMode())
                    {
                        // 출혈 측정값의 정보를 불러옴
                        bool ans = _gridData.GetBooleanValue(Measure.Bleeding, cell.ToothPosition, 
                            cell.Lateralness, cell.Side, false);
                        _gridData.SetBooleanValue(_navigator.CurrentPosition, Measure.Bleeding, 
                            cell.ToothPosition, cell.Lateralness, cell.Side, !ans);

                        // indicate a change by playing a sound
                        if (_navigator.PlayBeep)
                        {
                            SystemSounds.Beep.Play();
                        }
                    }
                }
                else if (cell != null && cell.Measurement == Measure.Suppuration)
                {
                    //setting change of supporation through mouse click
                    if (!_navigator.IsInHistoryMode())
                    {
                        // 화농 측정값의 정보를 불러옴
                        bool ans = _gridData.GetBooleanValue(Measure.Suppuration, cell.ToothPosition, 
                            cell.Lateralness, cell.Side, false);
                        _gridData.SetBooleanValue(_navigator.CurrentPosition, Measure.Suppuration, 
                            cell.ToothPosition, cell.Lateralness, cell.Side, !ans);

                        // indicate a change by playing a sound
                        if (_navigator.PlayBeep)
                        {
                            SystemSounds.Beep.Play();
                        }
                    }
                }

                //출혈 또는 화농 막대 기호 전환을 갖도록 일부 특별 케이스를 설정하십시오.
                if (cell != null && !_navigator.IsInHistoryMode())
                {
                    _navigator.SetBleedingOrSupporation(cell.Measurement);
                }
            }

            if (SelectCellAtCoordinate(e.X, e.Y))
            {
                // Cells outside a SuperCell are focused here as well.
                if (!CursorCell.HasSuperCell())
                {
                    CursorCell.Focused = true;
                }
                DisplayContextMenu();
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// <para>Obtains the current cursor location.</para>
        /// </summary>
        /// <returns>the current cursor location.</returns>
        public IGridCell GetPerioCursor()
        {
            return CursorCell;
        }

        /// <summary>
        /// PerioGrid로 CursorPosition객체는 탐색기가 생성하고 유지한다. 
        /// 그리드는 공유 액세스 권한을 가짐
        /// Handle event when the navigtor position changes
        /// </summary>
        private void Navigator_PositionChanged()
        {
            CursorPosition position = _navigator.CurrentPosition;

            // Navigator positions must carry cached row and column values; a negative one means
            // the cell cannot be found and an exception is thrown.
            if (position.Row < 0 || position.Column < 0)
            {
                throw new Exception("CursorPosition isn't working how I thought it should.");
            }

            // set the cellLocation to the new cell corresponding to the current row, column
            CursorCell = this[position.Row, position.Column];

            SetFoci(CursorCell);
        }

        /// <summary>
        /// handles occurance of resize event, call methods to update column widths again, and font sizes again
        /// </summary>
        private void PerioGrid_Resize(object sender, EventArgs e)
        {
            needRecalc = true;
            int row = RowDescriptor.ComputeRowNumber(Measure.GingivalLevel, ToothSide.Right, 1);
            int col = ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, 1);
            int labelRow = RowDescriptor.ComputeRowNumber(Measure.LineName, ToothSide.Right, 1);
            IGridCell firstDataCell = GetCell(row, col);

            //recalc the geometry for the new width of the viewing area
            RowHeights.ScaleTo(Height);
            // The 10 pixels held back from the width leave a margin on the right so the last
            // column is not clipped.
            ColumnWidths.ScaleTo(Width - 10);

            // update the sizes of the cells to match the new row and column widths
            for (row = 0; row < Rows; row++)
            {
                for (col = 0; col < Columns; col++)
                {
                    ((GridCell)Cells[row, col]).ResizeMe();
                }
            }

            //redetermine the font that should be used when a screen size change happens
            SetToothNumberFont();

            // update the supercells to trigger their internal updates
            foreach (SuperCell super in SuperCells)
            {
                super.ResizeMe();
            }

            foreach (SuperCell super in numberSuperCells)
            {
                super.ResizeMe();
            }

            FontSizeCalc fonCalc = new FontSizeCalc();
            RectangleF rect = new RectangleF(0, 0, firstDataCell.BoundsF.Width, firstDataCell.BoundsF.Height);
            // The measurement font is sized so that one digit fits a data cell, and the label font
            // so that "PMB" fits a row header.
            float measureFontSize = fonCalc.GetFontThatFitsRect(_measureFont, "0", rect);
            float labelFontSize = fonCalc.GetFontThatFitsRect(_labelFont, "PMB", Cells[labelRow, 0].BoundsF);
            Font testFont = new Font(_measureFont.Name, measureFontSize, _measureFont.Style);

            //the measureFont changed size , so reset the fonts for the grid cells and keep going
            if (!testFont.Size.Equals(_measureFont.Size))
            {
                // When the measurement font is the smaller one it is used for labels too, so both
                // share one size.
                if (measureFontSize < labelFontSize)
                {
                    _labelFont = testFont;
                    _measureFont = testFont;
                }
                else
                {
                    _labelFont = new Font(_labelFont.Name, labelFontSize, _labelFont.Style);
                    _measureFont = new Font(_labelFont.Name, measureFontSize, _labelFont.Style);
                }
                UpdateRowHeadersFont();
                UpdatePerioCellsFont();
            }

            //Re-init furc grades after setting new font.
            if (_gridData != null)
            {
                // Furcation text depends on whether "F3" fits the cell with the new font, so the
                // grades are rebuilt after every resize.
                UpdateFurcationGradesAllValues();
            }
        }

        public event SomethingHappened CurrentCellChanged;

        /// <summary>
        /// <para>Destroys the PerioGrid and releases its resources.</para>
        /// </summary>
        /// <param name="disposing">A value which if set to true asks the system to release
        /// used resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Cells are released only when components is set.
            if (disposing && (components != null))
            {
                components.Dispose();
                for (int row = 0; row < Rows; row++)
                {
                    for (int col = 1; col < Columns; col++)
                    {
                        ((GridCell)Cells[row, col]).Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// <para>Retrieves the cell at the provided row and column.</para>
        /// </summary> 
        /// <param name="row">the row.</param>
        /// <param name="col">the column.</param>
        public IGridCell this[int row, int col]
        {
            get
            {

                // Besides the range check, the cell must report the same row and column it is
                // stored under, so a cell put in the wrong slot is caught.
                if (row >= Rows || col >= Columns || row < 0 || col < 0)
                {
                    throw new Exception("out of range row:" + row.ToString() + " col:" + col.ToString());
                }

                IGridCell cell = Cells[row, col];

                if (cell == null)
                {
                    throw new Exception("what's going on here?");
                }

                if (cell.Row != row || cell.Column != col)
                {
                    throw new Exception("not right");
                }

                return cell;
            }
        }

        public IGridCell GetCell(int row, int col)
        {
            return Cells[row, col];
        }

        /// <summary>
        /// Means of pressing keys in PerioGrid (currently, PgUp and PgDn)
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        public bool ExtProcessCmdKey(ref Message msg, Keys keyData)
        {
            return ProcessCmdKey(ref msg, keyData);
        }

        private int Row(FocusPosition position)
        {
            return RowDescriptor.ComputeRowNumber(position.Measure, position.Side, position.ToothPosition);
        }
        private int Col(FocusPosition position)
        {
            return ColumnDescriptor.ComputeColumnNumber(position.Laterality, position.ToothPosition);
        }

        /// <summary>
        /// Sets the current cell and the matching bleeding, suppuration and furcation cells as focus
        /// </summary>
        public void SetFoci(IGridCell position)
        {
            ClearAllFoci();
            Select();
            position.Focused = true;

            // The bleeding cell's colour is changed even in history mode, whereas suppuration and
            // furcation keep theirs there.
            FocusPosition bleeding = _navigator.ComputeBleedingPosition();
            IGridCell bcell = GetCell(Row(bleeding), Col(bleeding));
            bcell.Focused = true;
            bcell.ForegroundColor = Colors.SelectedDataColor;

            FocusPosition supp = _navigator.ComputeSuppurationPosition();
            IGridCell scell = GetCell(Row(supp), Col(supp));
            scell.Focused = true;
            if (!_navigator.IsInHistoryMode())
            {
                scell.ForegroundColor = Colors.SelectedDataColor;
            }

            FocusPosition furc = _navigator.ComputeFurcationPosition();
            // A tooth without a furcation position at the cursor gets no furcation focus.
            if (!furc.IsNowhere)
            {
                IGridCell fcell = GetCell(Row(furc), Col(furc));
                fcell.Focused = true;
                if (!_navigator.IsInHistoryMode())
                {
                    fcell.ForegroundColor = Colors.SelectedDataColor;
                }
            }
        }

        /// <summary>
        /// Removes the focus from all data cells
        /// </summary>
        private void ClearAllFoci()
        {
            for (int row = 0; row < Rows; row++)
            {
                for (int col = 1; col < Columns; col++)
                {
                    this[row, col].Focused = false;
                }
            }
        }

        // PerioGrid는 선호도 관리자에 가입합니다. 
        // PerioGrid는 색상 관련 시각 환경 설정 변경 사항에 대해 통보받습니다. 
        // 그리드가 색깔을 바르는 이러한 색상은 IPerioGridColors에서 가져옵니다. 
        // IPerioGridColors는 즉시 글로벌 시각 환경설정을 사용하여 내부 값을 업데이트합니다. 
        // PerioGrid는 이러한 색상 변경 시 다시 칠합니다.

        // PerioGrid signs up for the preferences manager.
        // PerioGrid is notified of color-related visual preference changes.
        // The colors that the grid paints with are obtained from IPerioGridColors.
        // IPerioGridColors updates its internal values with global visual preferences
        // as soon as they are notified.
        // PerioGrid repaints upon these color changes.
        private void VisualPreferencesProvider_VisualPreferenceChanged(object sender)
        {
            // The sender is cast to VisualPreferencesProvider, so this handler is only valid for
            // events raised by that class.
            _gridData.InjectVisualPreferences(((VisualPreferencesProvider)sender).VisualPreferences);
            Colors.InjectVisualPreferences(((VisualPreferencesProvider)sender).VisualPreferences.DataEntryPrefs);

            //이 메서드는 VisualPreferences가 데이터 입력 창에서 변경될 때 트리거됩니다.
            //그런 다음 GridData는 VisualPreferences를 새로 삽입한 다음 DataGrid를 업데이트합니다.
            _gridData.RefreshExamFromData(_gridData.ExamProvider.CurrentExam);
            this.Invalidate(true);
        }

        /// <summary>
        /// Set the tooth number text cell font which is the biggest of all fonts in the PerioGrid
        /// </summary>
        private Font SetToothNumberFont()
        {
            FontSizeCalc calc = new FontSizeCalc();

            // The tooth number font is measured on a square of the shorter side of a tooth number
            // cell, so "00" fits either way.
            byte tn = IConstants.MAX_TOOTH_POSITION;
            int beg = ColumnDescriptor.ComputeColumnNumber(Laterality.Distal, tn);
            int end = ColumnDescriptor.ComputeColumnNumber(Laterality.Right, tn);
            int row = RowDescriptor.ComputeRowNumber(Measure.ToothNumber, ToothSide.Undefined, tn);
            SuperCell super = new SuperCell(this, row, beg, row, end);

            RectangleF rect = super.BoundsF;

            if (super.BoundsF.Height > super.BoundsF.Width)
            {
                rect.Height = rect.Width;
            }
            else
            {
                rect.Width = rect.Height;
            }

            if (super.BoundsF.Height > super.BoundsF.Width)
            {
                rect.Height = rect.Width;
            }
            else
            {
                rect.Width = rect.Height;
            }

            // The 20 point font is only the starting point that GetFontThatFitsRect scales.
            _numberFont = new Font("Arial", 20, FontStyle.Bold);
            float size = calc.GetFontThatFitsRect(_numberFont, "00", rect);
            _numberFont = new Font("Arial", size, FontStyle.Bold);
            return _numberFont;
        }

        /// <summary>
        /// 디자이너로 그러진 코드입니다.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // PerioGrid
            //
            Name = "PerioGrid";
            ResumeLayout(false);
        }

        // 11-11-22 공통화를 위해 추가된 IPerioGrid 메서드 목록
        int IPerioGrid.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        void IPerioGrid.Invalidate(Rectangle bounds)
        {
            this.Invalidate(bounds);
        }

        void IPerioGrid.Invalidate()
        {
            this.Invalidate();
        }

        void ISuperCellParent.Invalidate(Rectangle bounds)
        {
            this.Invalidate(bounds);
        }
    }
}
