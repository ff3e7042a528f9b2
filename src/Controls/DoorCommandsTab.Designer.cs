namespace PelroVia.ClientACEInterfaceCS.Controls
{
    partial class DoorCommandsTab
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel doorPageIdCommands;
        private System.Windows.Forms.GroupBox groupBoxDoors;
        private System.Windows.Forms.GroupBox groupBoxAMCs;
        private System.Windows.Forms.GroupBox groupBoxMACs;
        private System.Windows.Forms.Button buttonDoorNormal;
        private System.Windows.Forms.Button buttonBlockDoor;
        private System.Windows.Forms.Button buttonGrantAccess;
        private System.Windows.Forms.ListView listViewDoors;
        private System.Windows.Forms.Button buttonColdStartAMC;
        private System.Windows.Forms.ListView listViewAMCs;
        private System.Windows.Forms.Button buttonSearchMAC;
        private System.Windows.Forms.Button buttonDeactivateThreatLevel;
        private System.Windows.Forms.Button buttonActivateThreatLevel;
        private System.Windows.Forms.ListView listViewMACs;
        private System.Windows.Forms.NumericUpDown numericThreatLevel;
        private System.Windows.Forms.Button buttonDoorPermanentlyOpen;

        private void InitializeComponent()
        {
            this.doorPageIdCommands = new System.Windows.Forms.Panel();
            this.groupBoxDoors = new System.Windows.Forms.GroupBox();
            this.buttonDoorPermanentlyOpen = new System.Windows.Forms.Button();
            this.buttonDoorNormal = new System.Windows.Forms.Button();
            this.buttonBlockDoor = new System.Windows.Forms.Button();
            this.buttonGrantAccess = new System.Windows.Forms.Button();
            this.listViewDoors = new System.Windows.Forms.ListView();
            this.groupBoxAMCs = new System.Windows.Forms.GroupBox();
            this.buttonColdStartAMC = new System.Windows.Forms.Button();
            this.listViewAMCs = new System.Windows.Forms.ListView();
            this.groupBoxMACs = new System.Windows.Forms.GroupBox();
            this.numericThreatLevel = new System.Windows.Forms.NumericUpDown();
            this.buttonSearchMAC = new System.Windows.Forms.Button();
            this.buttonDeactivateThreatLevel = new System.Windows.Forms.Button();
            this.buttonActivateThreatLevel = new System.Windows.Forms.Button();
            this.listViewMACs = new System.Windows.Forms.ListView();
            this.doorPageIdCommands.SuspendLayout();
            this.groupBoxDoors.SuspendLayout();
            this.groupBoxAMCs.SuspendLayout();
            this.groupBoxMACs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericThreatLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // doorPageIdCommands
            // 
            this.doorPageIdCommands.Controls.Add(this.groupBoxDoors);
            this.doorPageIdCommands.Controls.Add(this.groupBoxAMCs);
            this.doorPageIdCommands.Controls.Add(this.groupBoxMACs);
            this.doorPageIdCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doorPageIdCommands.Location = new System.Drawing.Point(0, 0);
            this.doorPageIdCommands.Name = "doorPageIdCommands";
            this.doorPageIdCommands.Size = new System.Drawing.Size(787, 588);
            this.doorPageIdCommands.TabIndex = 0;
            // 
            // groupBoxDoors
            // 
            this.groupBoxDoors.Controls.Add(this.buttonDoorPermanentlyOpen);
            this.groupBoxDoors.Controls.Add(this.buttonDoorNormal);
            this.groupBoxDoors.Controls.Add(this.buttonBlockDoor);
            this.groupBoxDoors.Controls.Add(this.buttonGrantAccess);
            this.groupBoxDoors.Controls.Add(this.listViewDoors);
            this.groupBoxDoors.Location = new System.Drawing.Point(32, 352);
            this.groupBoxDoors.Name = "groupBoxDoors";
            this.groupBoxDoors.Size = new System.Drawing.Size(730, 180);
            this.groupBoxDoors.TabIndex = 2;
            this.groupBoxDoors.TabStop = false;
            this.groupBoxDoors.Text = "Doors";
            // 
            // buttonDoorPermanentlyOpen
            // 
            this.buttonDoorPermanentlyOpen.Enabled = false;
            this.buttonDoorPermanentlyOpen.Location = new System.Drawing.Point(448, 77);
            this.buttonDoorPermanentlyOpen.Name = "buttonDoorPermanentlyOpen";
            this.buttonDoorPermanentlyOpen.Size = new System.Drawing.Size(138, 23);
            this.buttonDoorPermanentlyOpen.TabIndex = 3;
            this.buttonDoorPermanentlyOpen.Text = "Door permanently open";
            this.buttonDoorPermanentlyOpen.UseVisualStyleBackColor = true;
            this.buttonDoorPermanentlyOpen.Click += new System.EventHandler(this.doorPermanentlyOpen_Click);
            // 
            // buttonDoorNormal
            // 
            this.buttonDoorNormal.Enabled = false;
            this.buttonDoorNormal.Location = new System.Drawing.Point(448, 48);
            this.buttonDoorNormal.Name = "buttonDoorNormal";
            this.buttonDoorNormal.Size = new System.Drawing.Size(138, 23);
            this.buttonDoorNormal.TabIndex = 2;
            this.buttonDoorNormal.Text = "Door normal";
            this.buttonDoorNormal.UseVisualStyleBackColor = true;
            this.buttonDoorNormal.Click += new System.EventHandler(this.doorNormal_Click);
            // 
            // buttonBlockDoor
            // 
            this.buttonBlockDoor.Enabled = false;
            this.buttonBlockDoor.Location = new System.Drawing.Point(448, 106);
            this.buttonBlockDoor.Name = "buttonBlockDoor";
            this.buttonBlockDoor.Size = new System.Drawing.Size(138, 23);
            this.buttonBlockDoor.TabIndex = 4;
            this.buttonBlockDoor.Text = "Block door";
            this.buttonBlockDoor.UseVisualStyleBackColor = true;
            this.buttonBlockDoor.Click += new System.EventHandler(this.doorBlocked_Click);
            // 
            // buttonGrantAccess
            // 
            this.buttonGrantAccess.Enabled = false;
            this.buttonGrantAccess.Location = new System.Drawing.Point(448, 19);
            this.buttonGrantAccess.Name = "buttonGrantAccess";
            this.buttonGrantAccess.Size = new System.Drawing.Size(138, 23);
            this.buttonGrantAccess.TabIndex = 1;
            this.buttonGrantAccess.Text = "Grant access";
            this.buttonGrantAccess.UseVisualStyleBackColor = true;
            this.buttonGrantAccess.Click += new System.EventHandler(this.GrantAccess_Click);
            // 
            // listViewDoors
            // 
            this.listViewDoors.FullRowSelect = true;
            this.listViewDoors.GridLines = true;
            this.listViewDoors.HideSelection = false;
            this.listViewDoors.Location = new System.Drawing.Point(24, 19);
            this.listViewDoors.Name = "listViewDoors";
            this.listViewDoors.Size = new System.Drawing.Size(384, 140);
            this.listViewDoors.TabIndex = 0;
            this.listViewDoors.UseCompatibleStateImageBehavior = false;
            this.listViewDoors.View = System.Windows.Forms.View.Details;
            this.listViewDoors.SelectedIndexChanged += new System.EventHandler(this.listViewDoors_SelectedIndexChanged);
            // 
            // groupBoxAMCs
            // 
            this.groupBoxAMCs.Controls.Add(this.buttonColdStartAMC);
            this.groupBoxAMCs.Controls.Add(this.listViewAMCs);
            this.groupBoxAMCs.Location = new System.Drawing.Point(32, 182);
            this.groupBoxAMCs.Name = "groupBoxAMCs";
            this.groupBoxAMCs.Size = new System.Drawing.Size(730, 161);
            this.groupBoxAMCs.TabIndex = 1;
            this.groupBoxAMCs.TabStop = false;
            this.groupBoxAMCs.Text = "AMCs";
            // 
            // buttonColdStartAMC
            // 
            this.buttonColdStartAMC.Enabled = false;
            this.buttonColdStartAMC.Location = new System.Drawing.Point(448, 32);
            this.buttonColdStartAMC.Name = "buttonColdStartAMC";
            this.buttonColdStartAMC.Size = new System.Drawing.Size(138, 23);
            this.buttonColdStartAMC.TabIndex = 1;
            this.buttonColdStartAMC.Text = "Cold start AMC";
            this.buttonColdStartAMC.UseVisualStyleBackColor = true;
            this.buttonColdStartAMC.Click += new System.EventHandler(this.coldStartAMC_Click);
            // 
            // listViewAMCs
            // 
            this.listViewAMCs.FullRowSelect = true;
            this.listViewAMCs.GridLines = true;
            this.listViewAMCs.HideSelection = false;
            this.listViewAMCs.Location = new System.Drawing.Point(24, 32);
            this.listViewAMCs.Name = "listViewAMCs";
            this.listViewAMCs.Size = new System.Drawing.Size(384, 104);
            this.listViewAMCs.TabIndex = 0;
            this.listViewAMCs.UseCompatibleStateImageBehavior = false;
            this.listViewAMCs.View = System.Windows.Forms.View.Details;
            this.listViewAMCs.SelectedIndexChanged += new System.EventHandler(this.listViewAMCs_SelectedIndexChanged);
            // 
            // groupBoxMACs
            // 
            this.groupBoxMACs.Controls.Add(this.numericThreatLevel);
            this.groupBoxMACs.Controls.Add(this.buttonSearchMAC);
            this.groupBoxMACs.Controls.Add(this.buttonDeactivateThreatLevel);
            this.groupBoxMACs.Controls.Add(this.buttonActivateThreatLevel);
            this.groupBoxMACs.Controls.Add(this.listViewMACs);
            this.groupBoxMACs.Location = new System.Drawing.Point(32, 16);
            this.groupBoxMACs.Name = "groupBoxMACs";
            this.groupBoxMACs.Size = new System.Drawing.Size(730, 161);
            this.groupBoxMACs.TabIndex = 0;
            this.groupBoxMACs.TabStop = false;
            this.groupBoxMACs.Text = "MACs";
            // 
            // numericThreatLevel
            // 
            this.numericThreatLevel.Enabled = false;
            this.numericThreatLevel.Location = new System.Drawing.Point(592, 81);
            this.numericThreatLevel.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericThreatLevel.Name = "numericThreatLevel";
            this.numericThreatLevel.Size = new System.Drawing.Size(120, 20);
            this.numericThreatLevel.TabIndex = 3;
            this.numericThreatLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonSearchMAC
            // 
            this.buttonSearchMAC.Location = new System.Drawing.Point(448, 32);
            this.buttonSearchMAC.Name = "buttonSearchMAC";
            this.buttonSearchMAC.Size = new System.Drawing.Size(138, 23);
            this.buttonSearchMAC.TabIndex = 1;
            this.buttonSearchMAC.Text = "Search MACs";
            this.buttonSearchMAC.UseVisualStyleBackColor = true;
            this.buttonSearchMAC.Click += new System.EventHandler(this.searchMAC_Click);
            // 
            // buttonDeactivateThreatLevel
            // 
            this.buttonDeactivateThreatLevel.Enabled = false;
            this.buttonDeactivateThreatLevel.Location = new System.Drawing.Point(448, 108);
            this.buttonDeactivateThreatLevel.Name = "buttonDeactivateThreatLevel";
            this.buttonDeactivateThreatLevel.Size = new System.Drawing.Size(138, 23);
            this.buttonDeactivateThreatLevel.TabIndex = 4;
            this.buttonDeactivateThreatLevel.Text = "Deactivate TL";
            this.buttonDeactivateThreatLevel.UseVisualStyleBackColor = true;
            this.buttonDeactivateThreatLevel.Click += new System.EventHandler(this.DeactivateTL_Click);
            // 
            // buttonActivateThreatLevel
            // 
            this.buttonActivateThreatLevel.Enabled = false;
            this.buttonActivateThreatLevel.Location = new System.Drawing.Point(448, 79);
            this.buttonActivateThreatLevel.Name = "buttonActivateThreatLevel";
            this.buttonActivateThreatLevel.Size = new System.Drawing.Size(138, 23);
            this.buttonActivateThreatLevel.TabIndex = 2;
            this.buttonActivateThreatLevel.Text = "Activate TL";
            this.buttonActivateThreatLevel.UseVisualStyleBackColor = true;
            this.buttonActivateThreatLevel.Click += new System.EventHandler(this.buttonActivateTL_Click);
            // 
            // listViewMACs
            // 
            this.listViewMACs.FullRowSelect = true;
            this.listViewMACs.GridLines = true;
            this.listViewMACs.HideSelection = false;
            this.listViewMACs.Location = new System.Drawing.Point(24, 32);
            this.listViewMACs.Name = "listViewMACs";
            this.listViewMACs.Size = new System.Drawing.Size(384, 104);
            this.listViewMACs.TabIndex = 0;
            this.listViewMACs.UseCompatibleStateImageBehavior = false;
            this.listViewMACs.View = System.Windows.Forms.View.Details;
            this.listViewMACs.SelectedIndexChanged += new System.EventHandler(this.listViewMACs_SelectedIndexChanged);
            // 
            // DoorCommandsTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.doorPageIdCommands);
            this.Name = "DoorCommandsTab";
            this.Size = new System.Drawing.Size(787, 588);
            this.doorPageIdCommands.ResumeLayout(false);
            this.groupBoxDoors.ResumeLayout(false);
            this.groupBoxAMCs.ResumeLayout(false);
            this.groupBoxMACs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericThreatLevel)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
