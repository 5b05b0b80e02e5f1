namespace ReposiyoryCodeGenerator
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SelectClassesButton = new System.Windows.Forms.Button();
            this.SelectedFileCountLabel = new System.Windows.Forms.Label();
            this.CreateRepositoryButton = new System.Windows.Forms.Button();
            this.DbContextNameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ProjectNameTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // SelectClassesButton
            // 
            this.SelectClassesButton.Location = new System.Drawing.Point(14, 12);
            this.SelectClassesButton.Name = "SelectClassesButton";
            this.SelectClassesButton.Size = new System.Drawing.Size(75, 44);
            this.SelectClassesButton.TabIndex = 0;
            this.SelectClassesButton.Text = "Classları Seç";
            this.SelectClassesButton.UseVisualStyleBackColor = true;
            this.SelectClassesButton.Click += new System.EventHandler(this.SelectClassesButton_Click);
            // 
            // SelectedFileCountLabel
            // 
            this.SelectedFileCountLabel.AutoSize = true;
            this.SelectedFileCountLabel.Location = new System.Drawing.Point(11, 74);
            this.SelectedFileCountLabel.Name = "SelectedFileCountLabel";
            this.SelectedFileCountLabel.Size = new System.Drawing.Size(120, 13);
            this.SelectedFileCountLabel.TabIndex = 1;
            this.SelectedFileCountLabel.Text = "Seçilen Dosya Sayısı : 0";
            // 
            // CreateRepositoryButton
            // 
            this.CreateRepositoryButton.Location = new System.Drawing.Point(347, 12);
            this.CreateRepositoryButton.Name = "CreateRepositoryButton";
            this.CreateRepositoryButton.Size = new System.Drawing.Size(75, 44);
            this.CreateRepositoryButton.TabIndex = 2;
            this.CreateRepositoryButton.Text = "Repository Oluştur";
            this.CreateRepositoryButton.UseVisualStyleBackColor = true;
            this.CreateRepositoryButton.Click += new System.EventHandler(this.CreateRepositoryButton_Click);
            // 
            // DbContextNameTextBox
            // 
            this.DbContextNameTextBox.Location = new System.Drawing.Point(107, 33);
            this.DbContextNameTextBox.Name = "DbContextNameTextBox";
            this.DbContextNameTextBox.Size = new System.Drawing.Size(100, 20);
            this.DbContextNameTextBox.TabIndex = 3;
            this.DbContextNameTextBox.Text = "SampleContext";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(114, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "DBContextName";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(243, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "ProjectName";
            // 
            // ProjectNameTextBox
            // 
            this.ProjectNameTextBox.Location = new System.Drawing.Point(227, 33);
            this.ProjectNameTextBox.Name = "ProjectNameTextBox";
            this.ProjectNameTextBox.Size = new System.Drawing.Size(100, 20);
            this.ProjectNameTextBox.TabIndex = 5;
            this.ProjectNameTextBox.Text = "sampleproject";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 101);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ProjectNameTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DbContextNameTextBox);
            this.Controls.Add(this.CreateRepositoryButton);
            this.Controls.Add(this.SelectedFileCountLabel);
            this.Controls.Add(this.SelectClassesButton);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button SelectClassesButton;
        private System.Windows.Forms.Label SelectedFileCountLabel;
        private System.Windows.Forms.Button CreateRepositoryButton;
        private System.Windows.Forms.TextBox DbContextNameTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ProjectNameTextBox;
    }
}
