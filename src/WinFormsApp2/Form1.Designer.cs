using System.Windows.Forms;

namespace WinFormsApp2
{
	partial class Form1
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.logIn = new System.Windows.Forms.Button();
            this.StartWork = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tradesBuyCnt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.avgBuyPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurPricePercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.b_on = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.s_on = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.sellWhenAvgDrop = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.timeframe = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.period = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MABuyData = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MASellData = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.profitpercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.s_summ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.percent_buy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buy_cnt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.coef_m = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddNewRowGrid = new System.Windows.Forms.Button();
            this.deleteRowGrid = new System.Windows.Forms.Button();
            this.InputApi = new System.Windows.Forms.Button();
            this.CalcSumForOrders = new System.Windows.Forms.Button();
            this.ReportGeneralProfit = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.DemoCheckBox = new System.Windows.Forms.CheckBox();
            this.deleteAllOrders = new System.Windows.Forms.Button();
            this.clearLog = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.TimeForStats = new System.Windows.Forms.DateTimePicker();
            this.LogFilter = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.InputLicenseKey = new System.Windows.Forms.Button();
            this.DateForReportGeneralProfit = new System.Windows.Forms.DateTimePicker();
            this.Delay = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.proxyport = new System.Windows.Forms.TextBox();
            this.proxylogin = new System.Windows.Forms.TextBox();
            this.proxypassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.proxyip = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(382, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Баланс:";
            // 
            // logIn
            // 
            this.logIn.Location = new System.Drawing.Point(134, 8);
            this.logIn.Name = "logIn";
            this.logIn.Size = new System.Drawing.Size(111, 48);
            this.logIn.TabIndex = 3;
            this.logIn.Text = "Войти в Binance";
            this.logIn.UseVisualStyleBackColor = true;
            this.logIn.Click += new System.EventHandler(this.logIn_Click);
            // 
            // StartWork
            // 
            this.StartWork.Enabled = false;
            this.StartWork.Location = new System.Drawing.Point(251, 9);
            this.StartWork.Name = "StartWork";
            this.StartWork.Size = new System.Drawing.Size(125, 61);
            this.StartWork.TabIndex = 6;
            this.StartWork.Text = "Начать работу";
            this.StartWork.UseVisualStyleBackColor = true;
            this.StartWork.Click += new System.EventHandler(this.StartWork_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.name,
            this.sum,
            this.tradesBuyCnt,
            this.avgBuyPrice,
            this.CurPricePercent,
            this.b_on,
            this.s_on,
            this.sellWhenAvgDrop,
            this.timeframe,
            this.period,
            this.MABuyData,
            this.MASellData,
            this.profitpercent,
            this.s_summ,
            this.percent_buy,
            this.buy_cnt,
            this.coef_m});
            this.dataGridView1.Location = new System.Drawing.Point(11, 222);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 25;
            this.dataGridView1.Size = new System.Drawing.Size(764, 414);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseMove);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.DataGridView1_UserDeletingRow);
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.name.DefaultCellStyle = dataGridViewCellStyle1;
            this.name.HeaderText = "Пара";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            this.name.Width = 58;
            // 
            // sum
            // 
            this.sum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
            this.sum.DefaultCellStyle = dataGridViewCellStyle2;
            this.sum.HeaderText = "Сумма";
            this.sum.Name = "sum";
            this.sum.ReadOnly = true;
            // 
            // tradesBuyCnt
            // 
            this.tradesBuyCnt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightGray;
            this.tradesBuyCnt.DefaultCellStyle = dataGridViewCellStyle3;
            this.tradesBuyCnt.HeaderText = "#";
            this.tradesBuyCnt.Name = "tradesBuyCnt";
            this.tradesBuyCnt.ReadOnly = true;
            // 
            // avgBuyPrice
            // 
            this.avgBuyPrice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightGray;
            this.avgBuyPrice.DefaultCellStyle = dataGridViewCellStyle4;
            this.avgBuyPrice.HeaderText = "Ср.цена";
            this.avgBuyPrice.Name = "avgBuyPrice";
            this.avgBuyPrice.ReadOnly = true;
            this.avgBuyPrice.Width = 21;
            // 
            // CurPricePercent
            // 
            this.CurPricePercent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightGray;
            this.CurPricePercent.DefaultCellStyle = dataGridViewCellStyle5;
            this.CurPricePercent.HeaderText = "%";
            this.CurPricePercent.Name = "CurPricePercent";
            this.CurPricePercent.ReadOnly = true;
            this.CurPricePercent.Width = 21;
            // 
            // b_on
            // 
            this.b_on.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.b_on.HeaderText = "Покупать";
            this.b_on.Name = "b_on";
            this.b_on.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.b_on.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // s_on
            // 
            this.s_on.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.s_on.HeaderText = "Продавать";
            this.s_on.Name = "s_on";
            this.s_on.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.s_on.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // sellWhenAvgDrop
            // 
            this.sellWhenAvgDrop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sellWhenAvgDrop.HeaderText = "ПНС";
            this.sellWhenAvgDrop.Name = "sellWhenAvgDrop";
            this.sellWhenAvgDrop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // timeframe
            // 
            this.timeframe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.timeframe.HeaderText = "Таймфрейм";
            this.timeframe.Items.AddRange(new object[] {
            "1m",
            "3m",
            "5m",
            "15m",
            "30m",
            "1h",
            "2h",
            "4h",
            "6h",
            "8h",
            "12h",
            "1d",
            "3d",
            "1w",
            "1M"});
            this.timeframe.Name = "timeframe";
            this.timeframe.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.timeframe.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.timeframe.Width = 39;
            // 
            // period
            // 
            this.period.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.period.HeaderText = "Период";
            this.period.Name = "period";
            // 
            // MABuyData
            // 
            this.MABuyData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.MABuyData.HeaderText = "С/с данные для покупки";
            this.MABuyData.Items.AddRange(new object[] {
            "Откр",
            "Макс",
            "Мин",
            "Закр"});
            this.MABuyData.Name = "MABuyData";
            this.MABuyData.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MABuyData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.MABuyData.Width = 39;
            // 
            // MASellData
            // 
            this.MASellData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.MASellData.HeaderText = "С/с данные для продажи";
            this.MASellData.Items.AddRange(new object[] {
            "Откр",
            "Макс",
            "Мин",
            "Закр"});
            this.MASellData.Name = "MASellData";
            this.MASellData.Width = 39;
            // 
            // profitpercent
            // 
            this.profitpercent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.profitpercent.HeaderText = "Профит";
            this.profitpercent.Name = "profitpercent";
            // 
            // s_summ
            // 
            this.s_summ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.s_summ.HeaderText = "Объем";
            this.s_summ.Name = "s_summ";
            // 
            // percent_buy
            // 
            this.percent_buy.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.percent_buy.HeaderText = "% падения";
            this.percent_buy.Name = "percent_buy";
            // 
            // buy_cnt
            // 
            this.buy_cnt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.buy_cnt.HeaderText = "Кол-во покупок";
            this.buy_cnt.Name = "buy_cnt";
            // 
            // coef_m
            // 
            this.coef_m.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.coef_m.HeaderText = "Коэффициент";
            this.coef_m.Name = "coef_m";
            // 
            // AddNewRowGrid
            // 
            this.AddNewRowGrid.Enabled = false;
            this.AddNewRowGrid.Location = new System.Drawing.Point(12, 142);
            this.AddNewRowGrid.Name = "AddNewRowGrid";
            this.AddNewRowGrid.Size = new System.Drawing.Size(97, 20);
            this.AddNewRowGrid.TabIndex = 9;
            this.AddNewRowGrid.Text = "Добавить строку";
            this.AddNewRowGrid.UseVisualStyleBackColor = true;
            this.AddNewRowGrid.Click += new System.EventHandler(this.AddNewRowGrid_Click);
            // 
            // deleteRowGrid
            // 
            this.deleteRowGrid.Location = new System.Drawing.Point(114, 142);
            this.deleteRowGrid.Name = "deleteRowGrid";
            this.deleteRowGrid.Size = new System.Drawing.Size(97, 20);
            this.deleteRowGrid.TabIndex = 10;
            this.deleteRowGrid.Text = "Удалить строку";
            this.deleteRowGrid.UseVisualStyleBackColor = true;
            this.deleteRowGrid.Click += new System.EventHandler(this.deleteRowGrid_Click);
            // 
            // InputApi
            // 
            this.InputApi.Location = new System.Drawing.Point(11, 8);
            this.InputApi.Name = "InputApi";
            this.InputApi.Size = new System.Drawing.Size(117, 20);
            this.InputApi.TabIndex = 11;
            this.InputApi.Text = "Ввести апи Binance";
            this.InputApi.UseVisualStyleBackColor = true;
            this.InputApi.Click += new System.EventHandler(this.InputApi_Click);
            // 
            // CalcSumForOrders
            // 
            this.CalcSumForOrders.Enabled = false;
            this.CalcSumForOrders.Location = new System.Drawing.Point(134, 58);
            this.CalcSumForOrders.Name = "CalcSumForOrders";
            this.CalcSumForOrders.Size = new System.Drawing.Size(111, 28);
            this.CalcSumForOrders.TabIndex = 12;
            this.CalcSumForOrders.Text = "Посчитать сумму для работы";
            this.CalcSumForOrders.UseVisualStyleBackColor = true;
            this.CalcSumForOrders.Click += new System.EventHandler(this.CalcSumForOrders_Click);
            // 
            // ReportGeneralProfit
            // 
            this.ReportGeneralProfit.Enabled = false;
            this.ReportGeneralProfit.Location = new System.Drawing.Point(134, 113);
            this.ReportGeneralProfit.Name = "ReportGeneralProfit";
            this.ReportGeneralProfit.Size = new System.Drawing.Size(111, 27);
            this.ReportGeneralProfit.TabIndex = 13;
            this.ReportGeneralProfit.Text = "ОтчетПрофитОбщий";
            this.ReportGeneralProfit.UseVisualStyleBackColor = true;
            this.ReportGeneralProfit.Click += new System.EventHandler(this.ReportGeneralProfit_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox1.Location = new System.Drawing.Point(781, 9);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(400, 627);
            this.textBox1.TabIndex = 14;
            // 
            // DemoCheckBox
            // 
            this.DemoCheckBox.AutoSize = true;
            this.DemoCheckBox.Location = new System.Drawing.Point(251, 69);
            this.DemoCheckBox.Name = "DemoCheckBox";
            this.DemoCheckBox.Size = new System.Drawing.Size(102, 17);
            this.DemoCheckBox.TabIndex = 15;
            this.DemoCheckBox.Text = "Демонстрация";
            this.DemoCheckBox.UseVisualStyleBackColor = true;
            this.DemoCheckBox.CheckedChanged += new System.EventHandler(this.DemoCheckBox_CheckedChanged);
            // 
            // deleteAllOrders
            // 
            this.deleteAllOrders.Enabled = false;
            this.deleteAllOrders.Location = new System.Drawing.Point(251, 94);
            this.deleteAllOrders.Name = "deleteAllOrders";
            this.deleteAllOrders.Size = new System.Drawing.Size(111, 42);
            this.deleteAllOrders.TabIndex = 16;
            this.deleteAllOrders.Text = "Удалить все заказы";
            this.deleteAllOrders.UseVisualStyleBackColor = true;
            this.deleteAllOrders.Click += new System.EventHandler(this.deleteAllOrders_Click);
            // 
            // clearLog
            // 
            this.clearLog.Location = new System.Drawing.Point(681, 138);
            this.clearLog.Name = "clearLog";
            this.clearLog.Size = new System.Drawing.Size(94, 23);
            this.clearLog.TabIndex = 17;
            this.clearLog.Text = "Очистить лог";
            this.clearLog.UseVisualStyleBackColor = true;
            this.clearLog.Click += new System.EventHandler(this.clearLog_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.richTextBox1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.richTextBox1.Location = new System.Drawing.Point(1187, 11);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(338, 623);
            this.richTextBox1.TabIndex = 18;
            this.richTextBox1.Text = "";
            // 
            // TimeForStats
            // 
            this.TimeForStats.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TimeForStats.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TimeForStats.Location = new System.Drawing.Point(12, 60);
            this.TimeForStats.Name = "TimeForStats";
            this.TimeForStats.ShowUpDown = true;
            this.TimeForStats.Size = new System.Drawing.Size(79, 22);
            this.TimeForStats.TabIndex = 19;
            this.TimeForStats.Visible = false;
            this.TimeForStats.ValueChanged += new System.EventHandler(this.TimeForStats_ValueChanged);
            // 
            // LogFilter
            // 
            this.LogFilter.FormattingEnabled = true;
            this.LogFilter.Location = new System.Drawing.Point(554, 138);
            this.LogFilter.Name = "LogFilter";
            this.LogFilter.Size = new System.Drawing.Size(121, 21);
            this.LogFilter.TabIndex = 20;
            this.LogFilter.SelectedIndexChanged += new System.EventHandler(this.LogFilter_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(487, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Тип логов:";
            // 
            // InputLicenseKey
            // 
            this.InputLicenseKey.Location = new System.Drawing.Point(12, 34);
            this.InputLicenseKey.Name = "InputLicenseKey";
            this.InputLicenseKey.Size = new System.Drawing.Size(117, 20);
            this.InputLicenseKey.TabIndex = 22;
            this.InputLicenseKey.Text = "Ввести ключ лицензии";
            this.InputLicenseKey.UseVisualStyleBackColor = true;
            this.InputLicenseKey.Click += new System.EventHandler(this.InputLicenseKey_Click);
            // 
            // DateForReportGeneralProfit
            // 
            this.DateForReportGeneralProfit.Location = new System.Drawing.Point(134, 87);
            this.DateForReportGeneralProfit.Name = "DateForReportGeneralProfit";
            this.DateForReportGeneralProfit.Size = new System.Drawing.Size(111, 20);
            this.DateForReportGeneralProfit.TabIndex = 23;
            this.DateForReportGeneralProfit.ValueChanged += new System.EventHandler(this.DateForReportGeneralProfit_ValueChanged);
            // 
            // Delay
            // 
            this.Delay.Location = new System.Drawing.Point(12, 110);
            this.Delay.Name = "Delay";
            this.Delay.Size = new System.Drawing.Size(77, 20);
            this.Delay.TabIndex = 24;
            this.Delay.TextChanged += new System.EventHandler(this.Delay_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Задержка (мс)";
            // 
            // proxyport
            // 
            this.proxyport.Location = new System.Drawing.Point(114, 196);
            this.proxyport.Name = "proxyport";
            this.proxyport.Size = new System.Drawing.Size(46, 20);
            this.proxyport.TabIndex = 27;
            this.proxyport.TextChanged += new System.EventHandler(this.proxyport_TextChanged);
            // 
            // proxylogin
            // 
            this.proxylogin.Location = new System.Drawing.Point(166, 196);
            this.proxylogin.Name = "proxylogin";
            this.proxylogin.Size = new System.Drawing.Size(94, 20);
            this.proxylogin.TabIndex = 28;
            this.proxylogin.TextChanged += new System.EventHandler(this.proxylogin_TextChanged);
            // 
            // proxypassword
            // 
            this.proxypassword.Location = new System.Drawing.Point(268, 196);
            this.proxypassword.Name = "proxypassword";
            this.proxypassword.Size = new System.Drawing.Size(94, 20);
            this.proxypassword.TabIndex = 29;
            this.proxypassword.TextChanged += new System.EventHandler(this.proxypassword_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(265, 179);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 30;
            this.label4.Text = "password";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(164, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "login";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(111, 179);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 13);
            this.label6.TabIndex = 32;
            this.label6.Text = "port";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 179);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 13);
            this.label7.TabIndex = 33;
            this.label7.Text = "proxy IP";
            // 
            // proxyip
            // 
            this.proxyip.Location = new System.Drawing.Point(15, 196);
            this.proxyip.Name = "proxyip";
            this.proxyip.Size = new System.Drawing.Size(94, 20);
            this.proxyip.TabIndex = 26;
            this.proxyip.TextChanged += new System.EventHandler(this.proxyip_TextChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1536, 646);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.proxypassword);
            this.Controls.Add(this.proxylogin);
            this.Controls.Add(this.proxyport);
            this.Controls.Add(this.proxyip);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.Delay);
            this.Controls.Add(this.DateForReportGeneralProfit);
            this.Controls.Add(this.InputLicenseKey);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.LogFilter);
            this.Controls.Add(this.TimeForStats);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.clearLog);
            this.Controls.Add(this.deleteAllOrders);
            this.Controls.Add(this.DemoCheckBox);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.ReportGeneralProfit);
            this.Controls.Add(this.CalcSumForOrders);
            this.Controls.Add(this.InputApi);
            this.Controls.Add(this.deleteRowGrid);
            this.Controls.Add(this.AddNewRowGrid);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.StartWork);
            this.Controls.Add(this.logIn);
            this.Controls.Add(this.label1);
            this.Icon = global::RalneZo.Properties.Resources.crypto_dark;
            this.Name = "Form1";
            this.Text = "RalneZo";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
		private Label label1;
		private Button logIn;
		private Button StartWork;
		private DataGridView dataGridView1;
		private DataGridViewTextBoxColumn name;
		private DataGridViewTextBoxColumn sum;
		private DataGridViewTextBoxColumn tradesBuyCnt;
		private DataGridViewTextBoxColumn avgBuyPrice;
		private DataGridViewTextBoxColumn CurPricePercent;
		private DataGridViewCheckBoxColumn b_on;
		private DataGridViewCheckBoxColumn s_on;
		private DataGridViewCheckBoxColumn sellWhenAvgDrop;
		private DataGridViewComboBoxColumn timeframe;
		private DataGridViewTextBoxColumn period;
		private DataGridViewComboBoxColumn MABuyData;
		private DataGridViewComboBoxColumn MASellData;
		private DataGridViewTextBoxColumn profitpercent;
		private DataGridViewTextBoxColumn s_summ;
		private DataGridViewTextBoxColumn percent_buy;
		private DataGridViewTextBoxColumn buy_cnt;
		private DataGridViewTextBoxColumn coef_m;
		private Button AddNewRowGrid;
		private Button deleteRowGrid;
		private Button InputApi;
		private Button CalcSumForOrders;
		private Button ReportGeneralProfit;
		private TextBox textBox1;
		private CheckBox DemoCheckBox;
		private Button deleteAllOrders;
		private Button clearLog;
		private RichTextBox richTextBox1;
		private DateTimePicker TimeForStats;
		private ComboBox LogFilter;
		private Label label2;
		private Button InputLicenseKey;
		private DateTimePicker DateForReportGeneralProfit;
		private TextBox Delay;
		private Label label3;
		private TextBox proxyport;
		private TextBox proxylogin;
		private TextBox proxypassword;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private TextBox proxyip;
	}
}
