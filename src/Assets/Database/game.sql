-- Game data read by DataManager: one table per query, rows in level order.

CREATE TABLE main_character (strength REAL, stamina REAL, critical REAL, cost INTEGER);
INSERT INTO main_character VALUES
(10, 10, 5, 0),
(10.75, 12.5, 10, 50),
(11.5, 15, 15, 100),
(12.25, 17.5, 20, 150),
(13, 20, 25, 200);

CREATE TABLE weapon (weapon_name TEXT, dmg REAL, headshot_multi_dmg REAL, cost INTEGER);
INSERT INTO weapon VALUES
('spear', 50, 2, 60),
('spear', 62, 2, 90),
('spear', 75, 2.25, 120),
('spear', 90, 2.25, 160),
('spear', 110, 2.5, 200),
('rock', 45, 1, 60),
('rock', 55, 1, 90),
('rock', 68, 1, 120),
('rock', 82, 1, 160),
('rock', 100, 1, 200),
('bow', 40, 2, 60),
('bow', 50, 2, 90),
('bow', 60, 2.25, 120),
('bow', 75, 2.25, 160),
('bow', 90, 2.5, 200);

CREATE TABLE building (building_lvl INTEGER, hp INTEGER, cost INTEGER);
INSERT INTO building VALUES
(0, 1000, 0),
(1, 1250, 50),
(2, 1500, 100),
(3, 1800, 150),
(4, 2200, 200);

CREATE TABLE bashing (hits INTEGER, dmg_over_unit REAL, slow REAL, duration REAL, stamina_cost REAL, cost INTEGER);
INSERT INTO bashing VALUES
(1, 0.8, 0.2, 2, 1.1, 80),
(2, 0.8, 0.25, 2, 1.1, 120),
(3, 0.85, 0.3, 3, 1.2, 160),
(4, 0.85, 0.35, 3, 1.2, 200),
(5, 0.9, 0.4, 4, 1.3, 250);

CREATE TABLE bounce (bounces INTEGER, dmg_over_unit REAL, slow REAL, duration REAL, stamina_cost REAL, cost INTEGER);
INSERT INTO bounce VALUES
(1, 0.8, 0.1, 1, 1.1, 80),
(2, 0.8, 0.1, 1, 1.1, 120),
(3, 0.85, 0.15, 1.5, 1.2, 160),
(4, 0.85, 0.15, 1.5, 1.2, 200),
(5, 0.9, 0.2, 2, 1.3, 250);

CREATE TABLE fire (lvl_upgrade INTEGER, dmg_over_time REAL, dot_duration REAL, ground_fire_dmg REAL, ground_fire_duration REAL, stamina_cost REAL, cost INTEGER);
INSERT INTO fire VALUES
(1, 5, 3, 10, 2, 1.1, 80),
(2, 8, 3, 15, 2, 1.1, 120),
(3, 10, 4, 20, 3, 1.2, 160),
(4, 14, 4, 25, 3, 1.2, 200),
(5, 18, 5, 30, 4, 1.3, 250);

CREATE TABLE lightning (lvl_ugrade INTEGER, dmg_per_unit REAL, lightning_aoe REAL, lightning_strike_dmg REAL, lightning_strike_aoe REAL, stamina_cost REAL, cost INTEGER, bonus_dmg INTEGER);
INSERT INTO lightning VALUES
(1, 20, 1, 0, 0, 1.1, 80, 0),
(2, 25, 1.5, 0, 0, 1.1, 120, 0),
(3, 30, 1.5, 60, 1, 1.2, 160, 0),
(4, 40, 2, 80, 1.2, 1.2, 200, 10),
(5, 50, 3, 100, 1.5, 1.3, 250, 20);

CREATE TABLE poison (lvl_upgrade INTEGER, dmg_over_time REAL, duration REAL, cloud_aoe REAL, slow REAL, stamina_cost REAL, cost INTEGER);
INSERT INTO poison VALUES
(1, 5, 3, 1, 0.2, 1.1, 80),
(2, 8, 3, 1.5, 0.2, 1.1, 120),
(3, 10, 4, 2, 0.25, 1.2, 160),
(4, 14, 4, 2.5, 0.3, 1.2, 200),
(5, 20, 5, 3, 0.35, 1.3, 250);

CREATE TABLE multi_shot (upgrade_lvl INTEGER, angle_diff REAL, dame_per_bonus_arrow REAL, stamina_cost REAL, cost REAL, arrow_number INTEGER);
INSERT INTO multi_shot VALUES
(1, 5, 0.5, 1.2, 80, 2),
(2, 5, 0.6, 1.2, 120, 2),
(3, 5, 0.6, 1.4, 160, 3),
(4, 5, 0.7, 1.4, 200, 3),
(5, 5, 0.7, 1.6, 250, 4);

CREATE TABLE creep (id INTEGER PRIMARY KEY, name TEXT, hp INTEGER, velocity REAL, damage INTEGER, attackRange REAL, gain_score INTEGER);
INSERT INTO creep VALUES
(1, 'LightZombie', 100, 0.6, 10, 1.2, 50),
(2, 'LightZombie2', 150, 0.6, 12, 1.2, 70),
(3, 'FastZombie', 90, 1.2, 10, 1.2, 70),
(4, 'FastZombie2', 130, 1.3, 12, 1.2, 90),
(5, 'Cupidon', 80, 0.8, 8, 1.5, 60),
(6, 'Cupidon2', 110, 0.9, 10, 1.5, 80),
(7, 'Cupidon3', 140, 1.0, 12, 1.5, 100),
(8, 'Cupidon4', 180, 1.1, 15, 1.5, 120),
(9, 'MedusaZ', 150, 0.5, 15, 4, 100),
(10, 'MedusaZ2', 200, 0.5, 20, 4.5, 130),
(11, 'HeavyZombie', 300, 0.4, 20, 1.3, 150),
(12, 'EvilZ', 120, 0.8, 20, 3.5, 120),
(13, 'TankerZombie', 500, 0.3, 30, 1.5, 250),
(14, 'DZombie', 250, 1.0, 20, 1.5, 180),
(15, 'EvilZ2', 170, 0.7, 25, 3.5, 150);

CREATE TABLE level (id INTEGER PRIMARY KEY, level INTEGER, creep_name TEXT, size INTEGER, time_per_unit REAL, time_next_wave REAL);
INSERT INTO level VALUES
(1, 1, 'LightZombie', 5, 2, 5),
(2, 2, 'LightZombie', 6, 2, 5),
(3, 2, 'LightZombie2', 2, 2, 5),
(4, 3, 'LightZombie', 6, 2, 5),
(5, 3, 'FastZombie', 3, 2, 5),
(6, 4, 'LightZombie2', 5, 2, 5),
(7, 4, 'FastZombie', 4, 2, 5),
(8, 5, 'LightZombie', 5, 2, 5),
(9, 5, 'Cupidon', 3, 2, 5),
(10, 5, 'FastZombie', 3, 2, 5),
(11, 6, 'LightZombie2', 6, 2, 5),
(12, 6, 'Cupidon', 4, 2, 5),
(13, 6, 'FastZombie2', 3, 2, 5),
(14, 7, 'FastZombie', 5, 2, 5),
(15, 7, 'MedusaZ', 2, 2, 5),
(16, 7, 'Cupidon2', 3, 2, 5),
(17, 8, 'LightZombie2', 6, 2, 5),
(18, 8, 'HeavyZombie', 2, 2, 5),
(19, 8, 'Cupidon2', 4, 2, 5),
(20, 9, 'FastZombie2', 5, 2, 5),
(21, 9, 'MedusaZ', 3, 2, 5),
(22, 9, 'Cupidon3', 3, 2, 5),
(23, 10, 'LightZombie2', 6, 1.8, 5),
(24, 10, 'HeavyZombie', 3, 1.8, 5),
(25, 10, 'EvilZ', 2, 1.8, 5),
(26, 11, 'FastZombie2', 6, 1.8, 5),
(27, 11, 'Cupidon3', 4, 1.8, 5),
(28, 11, 'EvilZ', 3, 1.8, 5),
(29, 12, 'MedusaZ2', 3, 1.8, 5),
(30, 12, 'HeavyZombie', 3, 1.8, 5),
(31, 12, 'Cupidon4', 3, 1.8, 5),
(32, 13, 'FastZombie2', 6, 1.8, 5),
(33, 13, 'TankerZombie', 2, 1.8, 5),
(34, 13, 'EvilZ2', 3, 1.8, 5),
(35, 14, 'HeavyZombie', 4, 1.6, 5),
(36, 14, 'MedusaZ2', 3, 1.6, 5),
(37, 14, 'DZombie', 3, 1.6, 5),
(38, 15, 'TankerZombie', 3, 1.6, 5),
(39, 15, 'Cupidon4', 5, 1.6, 5),
(40, 15, 'EvilZ', 3, 1.6, 5),
(41, 16, 'TankerZombie', 3, 1.6, 5),
(42, 16, 'MedusaZ2', 4, 1.6, 5),
(43, 16, 'DZombie', 4, 1.6, 5),
(44, 17, 'FastZombie2', 6, 1.5, 5),
(45, 17, 'HeavyZombie', 5, 1.5, 5),
(46, 17, 'Cupidon4', 5, 1.5, 5),
(47, 17, 'EvilZ2', 4, 1.5, 5),
(48, 18, 'TankerZombie', 4, 1.5, 5),
(49, 18, 'MedusaZ2', 4, 1.5, 5),
(50, 18, 'DZombie', 5, 1.5, 5),
(51, 19, 'HeavyZombie', 5, 1.5, 5),
(52, 19, 'TankerZombie', 4, 1.5, 5),
(53, 19, 'EvilZ2', 5, 1.5, 5),
(54, 19, 'DZombie', 5, 1.5, 5);

-- BossCallSupport goes through a wave's rows and stops on its last one: each wave has two rows or more.
CREATE TABLE call_support (wave INTEGER, creep_name TEXT, size INTEGER, time_per_unit REAL, time_per_wave REAL);
INSERT INTO call_support VALUES
(1, 'LightZombie', 4, 1.5, 3),
(1, 'FastZombie', 2, 1.5, 3),
(2, 'FastZombie', 4, 1.5, 3),
(2, 'Cupidon', 2, 1.5, 3),
(3, 'HeavyZombie', 2, 1.5, 3),
(3, 'Cupidon2', 3, 1.5, 3),
(4, 'MedusaZ', 2, 1.5, 3),
(4, 'DZombie', 3, 1.5, 3);

CREATE TABLE level_gain_point (level INTEGER, point INTEGER);
INSERT INTO level_gain_point VALUES
(1, 100), (2, 120), (3, 140), (4, 160), (5, 180),
(6, 200), (7, 220), (8, 240), (9, 260), (10, 280),
(11, 300), (12, 320), (13, 340), (14, 360), (15, 380),
(16, 400), (17, 420), (18, 440), (19, 460), (20, 500);

CREATE TABLE HighScore (Score INTEGER);
INSERT INTO HighScore VALUES (0), (0), (0);
